/*
 * Wraps the touch panel one frame at a time. Update must run once per frame: it moves the current
 * touch state into the previous slot, reads the new one and drains every pending gesture. The edge
 * checks compare the two touch states. The gesture checks test only the last gesture read that
 * frame, while the full list stays in _gestures until the next Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Peripherals
{
    public class TouchInput
    {
        private bool _cursorMoved;

        public bool supportsTouch;
        public readonly List<GestureSample> _gestures;

        public TouchCollection _currentTouchState;
        private TouchCollection _lastTouchState;
        public GestureSample CurrentGesture;

        #region Prop

        public TouchCollection TouchCollection => _currentTouchState;

        #endregion

        public TouchInput()
        {
            supportsTouch = TouchPanel.GetCapabilities().IsConnected;
            // ReadGesture reports only the gesture types enabled here.
            TouchPanel.EnabledGestures = GestureType.Tap | GestureType.DoubleTap | GestureType.Hold | GestureType.Flick | GestureType.FreeDrag | GestureType.Pinch;

            _gestures = new List<GestureSample>();
            _currentTouchState = TouchPanel.GetState();
        }

        /// <summary>
        /// These are true only on the frame the first finger lands or the last finger lifts; adding
        /// or lifting a second finger does not count.
        /// </summary>
        public bool IsNewTouch() => _currentTouchState.Count > 0 && _lastTouchState.Count == 0;
        public bool IsNewRelease() => _currentTouchState.Count == 0 && _lastTouchState.Count > 0;

        public void Update(float gameTime)
        {
            _lastTouchState = _currentTouchState;
            _currentTouchState = TouchPanel.GetState();

            // Earlier frames' gestures are dropped, so _gestures holds only this frame's.
            _gestures.Clear();
            CurrentGesture = default;
            while (TouchPanel.IsGestureAvailable)
            {
                GestureSample gesture = TouchPanel.ReadGesture();

                // Ends as the last gesture read this frame; with none, it is the empty sample, so
                // Tapped() and the others hold for one frame only.
                CurrentGesture = gesture;

                _gestures.Add(gesture);
            }

            // Only the first touch point is compared; when either frame has no touch, _cursorMoved
            // keeps its previous value.
            if (_currentTouchState.Count > 0 && _lastTouchState.Count > 0)
            {
                if (_currentTouchState[0].Position != _lastTouchState[0].Position)
                {
                    _cursorMoved = true;
                }
                else
                {
                    _cursorMoved = false;
                }
            }
        }

        #region GestureSample functions

        /// <summary>
        /// With several gestures in one frame only the last is tested, so an earlier Tap in that
        /// frame is missed here, though _gestures still holds it.
        /// </summary>
        public bool Tapped() => (CurrentGesture.GestureType == GestureType.Tap);
        public bool DoubleTapped() => (CurrentGesture.GestureType == GestureType.DoubleTap);
        public bool TouchHold() => (CurrentGesture.GestureType == GestureType.Hold);
        public bool FreeDrag() => (CurrentGesture.GestureType == GestureType.FreeDrag);
        public bool Flick() => (CurrentGesture.GestureType == GestureType.Flick);

        public bool Pinch() => (CurrentGesture.GestureType == GestureType.Pinch);

        #endregion

    }
}
