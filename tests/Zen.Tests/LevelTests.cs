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
            game.Hold(Keys.B, pause: 1400);
            for (int i = 0; i < 3; i++)
                game.Hold(Keys.B);
            Assert.Equal(Color.Red, game.Screen);
            game.Hold(Keys.B);
            Assert.Equal(Color.Pink, game.Screen);
            Assert.Equal("Track3", PlayedGame.Track);
        }
    }
}
