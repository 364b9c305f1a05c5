/*
 * Checks the in-game objects once the Gameplay scene has loaded: eaten things, coins, bombs and
 * the background click. Each frame is 0.1 s, so frame counts stand for timings: 30 frames is about
 * 3 s. Static GameController fields such as world, slowMoActive and paused are set before or
 * during a load to choose the case under test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Session
{
    [Fact]
    public void AThingEatenIsCountedSoundsAndBurstsIntoParticlesAboutThreeSecondsLater()
    {
        // With slow motion on, the death sound is expected to play at slowSoundAmount pitch.
        GameController.world = 6;
        GameController.slowMoActive = true;
        Load("Gameplay");
        var bullet = Find<Bullet>("Bullet");
        // In world 6 the thing to eat uses the "3" set of sprite and sound.
        Assert.Equal("bullet3", bullet.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("shoot3", bullet.GetComponent<AudioSource>().clip.name);

        // Dying counts the thing in pref "eatenAmounts42" and swaps in the death sprite at once.
        bullet.die();
        Assert.Equal(1, PlayerPrefs.GetInt("eatenAmounts42"));
        var sound = Find<AudioSource>("GameController");
        Assert.True(sound.isPlaying);
        Assert.Equal(GameController.instance.slowSoundAmount, sound.pitch);
        Assert.Equal("bulletDeath3", bullet.GetComponent<SpriteRenderer>().sprite.name);

        // 29 frames is 2.9 s, so the object still exists. Three more frames (3.2 s) pass the 3 s
        // mark: the object is gone and five particles have spawned.
        Frames(29);
        Assert.NotNull(GameObject.Find("Bullet"));
        Frames(3);
        Assert.Null(GameObject.Find("Bullet"));
        Assert.Equal(5, Engine.objects.FindAll(o => o.name == "DeathParticle(Clone)").Count);
        Assert.Equal("particle3", GameController.particleSprite.name);
        Assert.False(Find<SpriteRenderer>("Tongue").enabled);
    }

    [Fact]
    public void TheWorldChoosesTheSpriteOfAThingEaten()
    {
        // In world 7 the sprite is "bullet2" and in world 2 it is "bullet1".
        GameController.world = 7;
        Load("Gameplay");
        Assert.Equal("bullet2", Find<SpriteRenderer>("Bullet").sprite.name);
        GameController.world = 2;
        Load("Gameplay");
        Assert.Equal("bullet1", Find<SpriteRenderer>("Bullet").sprite.name);
    }

    [Fact]
    public void ACoinIsThrownUpAndCollectedOnceByHoveringUnlessPaused()
    {
        Load("Gameplay");
        var coin = GameObject.Find("Coin");
        // The coin is launched with an upward speed between 10 and 14, at depth -4.
        Assert.InRange(coin.GetComponent<Rigidbody2D>().velocity.y, 10, 14);
        Assert.Equal(-4, coin.transform.position.z);
        GameController.slowMoActive = true;
        // One frame after slow motion starts, the coin turns yellow and uses its slow-mo sprite.
        Frames(1);
        Assert.Equal(Color.yellow, coin.GetComponent<SpriteRenderer>().color);
        Assert.Equal("coinSlowMo", coin.GetComponent<SpriteRenderer>().sprite.name);

        // While paused, a hover is ignored. Unpaused, two hovers add only one coin, because the
        // first hover collects the coin and removes it.
        GameController.paused = true;
        coin.SendMessage("OnMouseOver");
        Assert.Equal(0, GameStats.coinBalance);
        GameController.paused = false;
        coin.SendMessage("OnMouseOver");
        coin.SendMessage("OnMouseOver");
        Assert.Equal(1, GameStats.coinBalance);
        Assert.True(coin.GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void ACoinLeftAloneIsGoneAfterSixSeconds()
    {
        Load("Gameplay");
        // The load frame plus 58 frames is 5.9 s, so the coin is still there; three more frames
        // pass 6 s and it is gone uncollected.
        Frames(58);
        Assert.NotNull(GameObject.Find("Coin"));
        Frames(3);
        Assert.Null(GameObject.Find("Coin"));
        Assert.Equal(0, GameStats.coinBalance);
    }

    [Fact]
    public void ABombBlownUpLeavesAnExplosion()
    {
        Load("Gameplay");
        var bomb = Find<Bomb>("Bomb");
        // The bomb sits at depth -2, and its explosion appears at -4 flagged as a bomb explosion.
        Assert.Equal(-2, bomb.transform.position.z);
        bomb.blowUp();
        var explosion = GameObject.Find("Explosion(Clone)");
        Assert.True(explosion.GetComponent<Explosion>().bombExplosion);
        Assert.Equal(-4, explosion.transform.position.z);
        Assert.Null(GameObject.Find("Bomb"));
    }

    [Fact]
    public void ClickingTheBackgroundResetsTheComboUnlessPaused()
    {
        Load("Gameplay");
        var counter = Find<Text>("ComboCounter");
        counter.text = "x5";
        // The combo is set both as a number and as text, so the test can show that the reset
        // clears both.
        GameController.comboAmount = 5;
        GameController.paused = true;
        GameObject.Find("Background").SendMessage("OnMouseDown");
        Assert.Equal(5, GameController.comboAmount);
        GameController.paused = false;
        GameObject.Find("Background").SendMessage("OnMouseDown");
        Assert.Equal(0, GameController.comboAmount);
        Assert.Equal("", counter.text);
    }
}
