/*
 * Runs a timing game in which the player moves up through levels by holding keys for the right
 * length of time. Each frame, Update reads the keyboard and adds the frame's milliseconds to hold
 * and release timers. A hold counts once it lasts between 650 and 1350 ms. Level 0 needs four B
 * holds, level 1 needs three holds alternating B, R, B, and level 2 needs three more B holds.
 * Reaching the count raises the level, swaps the looping song and changes the colour that Draw
 * clears to; in levels 1 and 2, a hold or gap over 1350 ms drops back one level. LoadContent must
 * run first, because it sets the starting colour and song.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Zen
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Song mySong;
        /// <summary>
        /// level selects the case in Update; counter is the number of holds counted on the current
        /// level and is zeroed on every level change.
        /// </summary>
        int level, counter;
        /// <summary>
        /// failure records a timeout in levels 1 and 2; twicefix is set when a hold is counted and
        /// cleared only while the key is up, so one long press counts once.
        /// </summary>
        bool failure,twicefix;
        /// <summary>
        /// In level 1, pass picks the key being waited for: 1 for B, 2 for R.
        /// </summary>
        int pass;
        Color background;
        /// <summary>
        /// Each pair acts as a stopwatch: the down timer grows while its key is held and is zeroed
        /// while the key is up, and the up timer does the reverse.
        /// </summary>
        int timepressedbu;
        int timepressedbd;
        int timepressedru;
        int timepressedrd;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            background = Color.Red;
            mySong = Content.Load<Song>("Track1");
            MediaPlayer.Play(mySong);
            MediaPlayer.IsRepeating = true;
            level = 0;
            counter = 0;
            failure = false;
            twicefix = false;
        }

       
        protected override void UnloadContent()
        {
        }
        
        
        protected override void Update(GameTime gameTime)
        {
            switch (level)
            {
                case 0:
                    if (Keyboard.GetState().IsKeyDown(Keys.B))
                    {
                        timepressedbd += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbu = 0;
                    }
                    if (Keyboard.GetState().IsKeyUp(Keys.B))
                    {
                        timepressedbu += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbd = 0;
                        twicefix = false;
                    }
                    // A hold is counted as soon as it passes 650 ms, not when the key is released;
                    // with 16 ms frames, that happens on the 41st frame (656 ms).
                    if (timepressedbd > 650 && timepressedbd < 1350 && !twicefix)
                    {
                        counter++;
                        twicefix = true;
                    }
                    // Holding B past 1350 ms (85 frames of 16 ms, 1360 ms) or waiting that long
                    // between presses wipes progress, so a hold counted at 650 ms is undone if it
                    // is kept too long. Level 0 only resets and has no level below it.
                    if (timepressedbd > 1350 || timepressedbu > 1350)
                    {
                        counter = 0;
                    }
                    // Timers are zeroed so level 1 starts with clean stopwatches, and pass = 1
                    // makes it wait for B first.
                    if (counter == 4)
                    {
                        failure = false;
                        background = Color.Pink;
                        counter = 0;
                        timepressedbu = 0;
                        timepressedbd = 0;
                        level++;
                        mySong = Content.Load<Song>("Track3");
                        pass = 1;
                        MediaPlayer.Play(mySong);
                        MediaPlayer.IsRepeating = true;
                    }
                break;

                case 1:
                    // Only the timers of the key that matches pass are updated; the other key's
                    // pair stays frozen until its turn comes back.
                    if (Keyboard.GetState().IsKeyDown(Keys.B) && pass == 1)
                    {
                        timepressedbd += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbu = 0;
                    }
                    if (Keyboard.GetState().IsKeyUp(Keys.B) && pass == 1)
                    {
                        timepressedbu += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbd = 0;
                        twicefix = false;
                    }
                    // A counted B hands the turn to R. The R branches below run in the same frame,
                    // so if R is up, twicefix is cleared at once.
                    if (timepressedbd > 650 && timepressedbd < 1350 && pass == 1 && !twicefix)
                    {
                        counter = counter+1;
                        pass = 2;
                        failure = false;
                        twicefix = true;
                    }
               
                    if (Keyboard.GetState().IsKeyDown(Keys.R) && pass == 2)
                    {
                        timepressedrd += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedru = 0;
                    }

                    if (Keyboard.GetState().IsKeyUp(Keys.R) && pass == 2)
                    {
                        timepressedru += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedrd = 0;
                        twicefix = false;
                    }
                    if (timepressedrd > 650 && timepressedrd < 1350 && pass == 2 && !twicefix)
                    {
                        counter = counter + 1;
                        pass = 1;
                        failure = false;
                        twicefix = true;
                    }
                    // A timeout only counts against the key whose turn it is, so a frozen B timer
                    // above 1350 does nothing while R is expected; for example, after a counted B,
                    // leaving R up for over 1350 ms fails.
                    if (timepressedbd > 1350 || timepressedbu > 1350)
                    {
                        if (pass == 1)
                        {
                            counter = 0;
                            failure = true;
                        }
                    }
                    if (timepressedrd > 1350 || timepressedru > 1350)
                    {
                        if (pass == 2)
                        {
                            counter = 0;
                            failure = true;
                        }
                    }
                    // counter is 0 both on a fresh arrival and after a timeout. failure tells the
                    // two apart: the first keeps the screen pink, and the second returns to level
                    // 0.
                    if (counter == 0)
                    {
                        background = Color.Pink;
                        if (failure)
                        {
                            background = Color.Red;
                            counter = 0;
                            timepressedbu = 0;
                            timepressedbd = 0;
                            // The R timers are cleared too, so an old R pause does not fail the
                            // next visit to level 1.
                            timepressedru = 0;
                            timepressedrd = 0;
                            level--;
                            mySong = Content.Load<Song>("Track1");
                            pass = 1;
                            MediaPlayer.Play(mySong);
                            MediaPlayer.IsRepeating = true;
                        }
                    }
                    // Three counted holds, in the order B, R, B, reach level 2.
                    if (counter == 3)
                    {
                        failure = false;
                        background = Color.DarkBlue;
                        counter = 0;
                        timepressedbu = 0;
                        timepressedbd = 0;
                        level++;
                        mySong = Content.Load<Song>("Track5");
                        pass = 1;
                        MediaPlayer.Play(mySong);
                        MediaPlayer.IsRepeating = true;
                    }
                    break;

                    case 2:
                    if (Keyboard.GetState().IsKeyDown(Keys.B))
                    {
                        timepressedbd += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbu = 0;
                    }

                    if (Keyboard.GetState().IsKeyUp(Keys.B))
                    {
                        timepressedbu += gameTime.ElapsedGameTime.Milliseconds;
                        timepressedbd = 0;
                        twicefix = false;
                    }
                    if (timepressedbd > 650 && timepressedbd < 1350 && !twicefix)
                    {
                        counter = counter + 1;
                        failure = false;
                        twicefix = true;
                    }

                    // Unlike level 0, a timeout here sets failure, so the game drops back a level
                    // instead of only resetting the count.
                    if (timepressedbd > 1350 || timepressedbu > 1350)
                    {
                        counter = 0;
                        failure = true;
                    }
                    if (counter == 0)
                    {
                        background = Color.DarkBlue;
                        // pass was left at 1 on entering level 2, so the restored level 1 waits
                        // for B first.
                        if (failure)
                        {
                            background = Color.Pink;
                            counter = 0;
                            failure = false;
                            timepressedbu = 0;
                            timepressedbd = 0;
                            level--;
                            mySong = Content.Load<Song>("Track3");
                            MediaPlayer.Play(mySong);
                            MediaPlayer.IsRepeating = true;

                        }
                    }
                    // Update has no case for level 3, so after this the switch does nothing, and
                    // the sky blue screen and Track9 remain.
                    if (counter == 3)
                    {
                        failure = false;
                        background = Color.SkyBlue;
                        counter = 0;
                        timepressedbu = 0;
                        timepressedbd = 0;
                        level++;
                        mySong = Content.Load<Song>("Track9");
                        MediaPlayer.Play(mySong);
                        MediaPlayer.IsRepeating = true;
                    }
                    break;
        }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // The whole frame is one solid colour, which is the game's only visual output.
            GraphicsDevice.Clear(background);
            base.Draw(gameTime);
        }
    }
}
