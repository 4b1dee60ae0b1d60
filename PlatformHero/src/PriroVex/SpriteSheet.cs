/*
 * Keeps SpriteFrame objects in a dictionary keyed by name. Frames are added one at a time, or by
 * merging every entry of another sheet. GetSpriteFrame returns them by exact name.
 */
using System;
using System.Collections.Generic;

namespace PRIROVEX
{
    /// <summary>
    /// Loads and holds SpriteFrames from a spritesheet.
    /// </summary>
    public class SpriteSheet
    {
        internal Microsoft.Xna.Framework.Graphics.Texture2D Texture;
        private readonly IDictionary<string, SpriteFrame> spriteList;

        public SpriteSheet()
        {
            spriteList = new Dictionary<string, SpriteFrame>();
        }

        public void LoadSpriteSheet(String textureFile, String xmlFilepath)
        {
            var sheet = new Dictionary<string, SpriteFrame>();

            foreach (var frame in sheet)
                spriteList.Add(frame.Key, frame.Value);
        }

        public void Add(String name, SpriteFrame sprite)
        {
            // Dictionary.Add throws ArgumentException if the name is already present, so each
            // frame name must be unique within a sheet.
            spriteList.Add(name, sprite);
        }

        public void Add(SpriteSheet otherSheet)
        {
            // A duplicate name stops the merge partway through, and entries copied before it stay
            // in this sheet.
            foreach (var kvp in otherSheet.spriteList)
                spriteList.Add(kvp);
        }

        public SpriteFrame GetSpriteFrame(string spriteName)
        {
            SpriteFrame frame;
            // An unknown name throws instead of returning null, so callers must ask only for names
            // they added.
            if (spriteList.TryGetValue(spriteName, out frame))
            {
                return frame;
            }
            else
            {
                throw new Exception("value doesn't exist");
            }
        }
    }
}
