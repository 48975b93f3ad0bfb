using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zen.Tests
{
    /// <summary>
    /// The real Game1, started by MonoGame as Program starts it, then driven frame by frame with
    /// fixed 16 ms steps and the keys set as MonoGame's SDL platform sets them.
    /// </summary>
    class PlayedGame : Game1
    {
        static readonly MethodInfo setKeys =
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
        static readonly TimeSpan step = TimeSpan.FromMilliseconds(16);
        TimeSpan total;

        public PlayedGame()
        {
            RunOneFrame();
        }

        /// <summary>Holds key for ms, then lets go for pause ms.</summary>
        public void Hold(Keys key, int ms = 700, int pause = 200)
        {
            Frames(ms, key);
            Frames(pause);
        }

        public void Frames(int ms, params Keys[] down)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(down) });
            for (int i = 0; i < ms / step.Milliseconds; i++)
            {
                total += step;
                Update(new GameTime(total, step));
            }
        }

        public void PassLevel0()
        {
            for (int i = 0; i < 4; i++)
                Hold(Keys.B);
        }

        public void PassLevel1()
        {
            Hold(Keys.B);
            Hold(Keys.R);
            Hold(Keys.B);
        }

        /// <summary>The colour in the middle of the back buffer after a Draw.</summary>
        public Color Screen
        {
            get
            {
                Draw(new GameTime(total, step));
                var size = GraphicsDevice.PresentationParameters;
                var pixel = new Color[1];
                GraphicsDevice.GetBackBufferData(
                    new Rectangle(size.BackBufferWidth / 2, size.BackBufferHeight / 2, 1, 1), pixel, 0, 1);
                return pixel[0];
            }
        }

        public static string Track => MediaPlayer.Queue.ActiveSong.Name;
    }
}
