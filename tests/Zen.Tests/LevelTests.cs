/*
 * Drives Game1 through PlayedGame's timed key holds and 16 ms frames, and checks each level change
 * by the colour at the back buffer's centre and the active song's name. Each test builds and
 * disposes its own game, and the tests run one at a time because PlayedGame's assembly disables
 * parallelization. A default Hold is 43 frames with the key down, then 12 frames released.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zen.Tests
{
    public class LevelTests
    {
        [Fact]
        public void StartsRedWithTrack1Repeating()
        {
            using var game = new PlayedGame();
            Assert.Equal(Color.Red, game.Screen);
            Assert.Equal("Track1", PlayedGame.Track);
            Assert.True(MediaPlayer.IsRepeating);
        }

        [Fact]
        public void Level0TakesFourTimedHoldsAndALongPauseResetsTheCount()
        {
            using var game = new PlayedGame();
            game.Hold(Keys.B);
            // The 1400 ms pause runs 87 idle frames, and the three holds after it still leave red,
            // so the two earlier holds no longer count.
            game.Hold(Keys.B, pause: 1400);
            for (int i = 0; i < 3; i++)
                game.Hold(Keys.B);
            Assert.Equal(Color.Red, game.Screen);
            game.Hold(Keys.B);
            Assert.Equal(Color.Pink, game.Screen);
            Assert.Equal("Track3", PlayedGame.Track);
        }

        [Fact]
        public void Level1TakesBAndRInTurn()
        {
            using var game = new PlayedGame();
            game.PassLevel0();
            game.Hold(Keys.B);
            Assert.Equal(Color.Pink, game.Screen);
            game.Hold(Keys.R);
            game.Hold(Keys.B);
            Assert.Equal(Color.DarkBlue, game.Screen);
            Assert.Equal("Track5", PlayedGame.Track);
        }

        [Fact]
        public void Level1RTimeoutDropsToLevel0AndLevel1CanBePassedAgain()
        {
            using var game = new PlayedGame();
            game.PassLevel0();
            // Holding B where R is due and then idling 87 frames returns to level 0's red screen
            // and Track1.
            game.Hold(Keys.B, pause: 1400);
            Assert.Equal(Color.Red, game.Screen);
            Assert.Equal("Track1", PlayedGame.Track);
            game.PassLevel0();
            game.PassLevel1();
            Assert.Equal(Color.DarkBlue, game.Screen);
        }

        [Fact]
        public void Level2TimeoutDropsOneLevelAndStays()
        {
            using var game = new PlayedGame();
            game.PassLevel0();
            game.PassLevel1();
            // With no key down for 87 frames, level 2 falls back to level 1's pink and Track3; the
            // extra 100 ms shows it stops there.
            game.Frames(1400);
            Assert.Equal(Color.Pink, game.Screen);
            Assert.Equal("Track3", PlayedGame.Track);
            game.Frames(100);
            Assert.Equal(Color.Pink, game.Screen);
        }

        [Fact]
        public void Level2ThreeHoldsReachTheEnd()
        {
            using var game = new PlayedGame();
            game.PassLevel0();
            game.PassLevel1();
            for (int i = 0; i < 3; i++)
                game.Hold(Keys.B);
            Assert.Equal(Color.SkyBlue, game.Screen);
            Assert.Equal("Track9", PlayedGame.Track);
            // 2000 ms of idle frames leave the end screen in place.
            game.Frames(2000);
            Assert.Equal(Color.SkyBlue, game.Screen);
        }
    }
}
