/*
 * Loads game assets through static members. The constructor stores a ContentManager and
 * GraphicsDevice in static fields that every loader reads, so one instance must be built before
 * any static call. Textures, fonts and sound effects come from the content pipeline.
 * LoadTextureStream reads a raw PNG from the title container and redraws it into a render target,
 * and LoadlvlData deserializes the level list from an embedded XML resource.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using System.Xml;
using PRIROVEX.Exts;
using System.Xml.Serialization;

namespace PRIROVEX.Peripherals
{
    class MediaLoader
    {
        public static ContentManager content;

        public static GraphicsDevice GraphicsDevice;



        public MediaLoader(ContentManager con, GraphicsDevice gd)
        {
            content = con;
            GraphicsDevice = gd;
        }

        //Load a texture from the content manager
        public static Texture2D LoadImg(string path)
        {
            // ContentManager caches by asset name, so repeated calls with the same path return the
            // same instance.
            return content.Load<Texture2D>(path);
        }

        //Load a fonts from the content manager
        public static SpriteFont LoadFont(string filepath)
        {
            return content.Load<SpriteFont>(filepath);
        }

       //Load a sound effect from the content manager
        public static SoundEffect LoadSndEfx(string filepath)
        {
            return content.Load<SoundEffect>(filepath);
        }

        public static Texture2D LoadTextureStream(string loc)
        {
            Texture2D texture;

            // The path is built as Content\ plus loc plus .png, so callers pass the name without
            // the folder or the extension.
            using (var stream = TitleContainer.OpenStream("Content\\" + loc + ".png"))
            {
                texture = Texture2D.FromStream(GraphicsDevice, stream);
            }
            var targetTexture = new RenderTarget2D(GraphicsDevice, texture.Width, texture.Height);

            GraphicsDevice.SetRenderTarget(targetTexture);
            GraphicsDevice.Clear(Color.Black);

            var blendState = new BlendState();
            // The first pass writes only red, green and blue, each scaled by the source alpha with
            // nothing kept from the target, so a pixel (200, 100, 0, 128) ends near (100, 50, 0).
            blendState.ColorWriteChannels = ColorWriteChannels.Red | ColorWriteChannels.Green | ColorWriteChannels.Blue;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.ColorSourceBlend = Blend.SourceAlpha;

            var drawSb = new SpriteBatch(GraphicsDevice);
            drawSb.Begin(SpriteSortMode.Immediate, blendState);
            drawSb.Draw(texture, texture.Bounds, Color.White);
            drawSb.End();

            // The second pass writes only the alpha channel, copied unchanged, so the result holds
            // colour already multiplied by alpha alongside the original alpha.
            drawSb.Begin(SpriteSortMode.Immediate, new BlendState()
            {
                ColorWriteChannels = ColorWriteChannels.Alpha,
                AlphaDestinationBlend = Blend.Zero,
                ColorDestinationBlend = Blend.Zero,
                AlphaSourceBlend = Blend.One,
                ColorSourceBlend = Blend.One
            });
            drawSb.Draw(texture, texture.Bounds, Color.White);
            drawSb.End();

            // Switches drawing back to the back buffer; the render target, not the loaded texture,
            // is what callers get.
            GraphicsDevice.SetRenderTarget(null);

            return targetTexture;
        }

        public static List<platformHero.levelData> lvlData = new List<platformHero.levelData>();
        
        public static List<platformHero.levelData> LoadlvlData()
        {
            // Level data comes from the embedded "level.xml" resource, not from the content
            // folder. Both the stream and the reader are closed on return.
            using var stream = EmbeddedLoader.GetEmbeddedResourceStream("level.xml");
            using XmlReader reader = XmlReader.Create(stream);
            // XmlSerializer throws if the XML does not match the levelData list shape.
            return new XmlSerializer(typeof(List<platformHero.levelData>)).Deserialize(reader) as List<platformHero.levelData>;
        }


    }
}
