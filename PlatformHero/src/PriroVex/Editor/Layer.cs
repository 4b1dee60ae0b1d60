using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Editor
{
    /// <summary>
    /// A background layer of textures laid side by side, scrolled by a fraction of the camera's
    /// movement (0 stays put, 1 moves with the level).
    /// </summary>
    class Layer
    {
        readonly Texture2D[] textures;
        readonly float scrollRate;

        public Layer(ContentManager content, string[] textureNames, float scrollRate)
        {
            textures = new Texture2D[textureNames.Length];
            for (int i = 0; i < textureNames.Length; i++)
                textures[i] = content.Load<Texture2D>(textureNames[i]);
            this.scrollRate = scrollRate;
        }

        public void Draw(SpriteBatch spriteBatch, float cameraPositionX, float cameraPositionY)
        {
            float x = -cameraPositionX * scrollRate;
            float y = -cameraPositionY * scrollRate;
            foreach (Texture2D texture in textures)
            {
                spriteBatch.Draw(texture, new Vector2(x, y), Color.White);
                x += texture.Width;
            }
        }
    }
}
