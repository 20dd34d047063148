/*
 * Checks the menus around the levels: what a launch shows and saves, the level select and its
 * locks, leaving or opening a level, the photo gallery, pausing through Time.timeScale, and the
 * sound switch. Each test launches, moves through panels with Scene.Click, and reads the state
 * back through Shown, PlayerPrefs and the Android call log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchShowsOnlyTheStartPanelAndRestoresProgress()
    {
        // Progress saved before launch, to see which keys the launch keeps and which it adds.
        PlayerPrefs.SetInt("CurrentLevelNumber", 7);
        PlayerPrefs.SetInt("GameHint3", 2);
        Launch();
        Assert.True(Main.AudiosList[4].isPlaying);
        Assert.Equal(new[] { "StartPanel" }, Shown());
        // A first launch writes GameFirst = 0; LaterLaunchKeepsGameFirst shows that an existing 1
        // is kept.
        Assert.Equal(0, PlayerPrefs.GetInt("GameFirst"));
        Assert.Equal(7, Main.CurrentLevelNumber);
        // Every hint counter from GameHint1 to GameHint25 exists after launch, and the saved
        // GameHint3 keeps its value of 2 instead of being reset.
        Assert.True(Enumerable.Range(1, 25).All(i => PlayerPrefs.HasKey("GameHint" + i)));
        Assert.Equal(2, PlayerPrefs.GetInt("GameHint3"));
        // The only Android call made during launch.
        Assert.Equal(new[] { "AdaptAndroidPanel()" }, Engine.AndroidCalls);
    }

    [Fact]
    public void LaterLaunchKeepsGameFirst()
    {
        PlayerPrefs.SetInt("GameFirst", 1);
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("GameFirst"));
    }

    [Fact]
    public void StartGameShowsLevelSelectAndClearsTheOldLevel()
    {
        Launch();
        Open(1);
        Main.StartGame();
        // This Frame lets the old level's deferred destroy run, so AllLevelPanel is empty when it
        // is checked.
        Engine.Frame();
        Assert.Equal(new[] { "SelectLevelPanel" }, Shown());
        Assert.Equal(0, Main.AllLevelPanel.transform.childCount);
        Assert.Equal("HideInterstitial(false)", Engine.AndroidCalls.Last());
    }

    [Fact]
    public void LevelSelectUnlocksUpToTheSavedLevel()
    {
        PlayerPrefs.SetInt("CurrentLevelNumber", 3);
        Launch();
        Scene.Click(scene.StartButton);
        var items = Main.SelectLevelParent.GetComponentsInChildren<SelectLevelItem>();
        // Saved level 3 marks levels 1 to 3 "ok" and level 4 "default"; clicking the locked fourth
        // level opens nothing.
        Assert.Equal(new[] { "ok1", "ok2", "ok3", "default4" }, items.Take(4).Select(Sprite));
        Scene.Click(items[3].gameObject);
        Assert.Equal(0, Main.AllLevelPanel.transform.childCount);
        Assert.Equal(new[] { "SelectLevelPanel" }, Shown());
    }

    [Fact]
    public void OpeningALevelInstantiatesItAndWiresItsButtons()
    {
        Launch();
        Open(1);
        Assert.Equal("Level1(Clone)", Main.AllLevelPanel.transform.GetChild(0).name);
        Assert.Empty(Shown());
        // AudiosList[6] is the sound that plays while a level runs; the level's menu and video
        // buttons open their panels.
        Assert.True(Main.AudiosList[6].isPlaying);
        Scene.Click(Level.GameOperation);
        Assert.True(Main.GameOperationPanel.activeSelf);
        Scene.Click(Level.VideoButton);
        Assert.True(Main.VideoShowPanel.activeSelf);
    }

    [Fact]
    public void BackToStartClearsTheLevel()
    {
        Launch();
        Open(1);
        Scene.Click(Level.GameOperation);
        // The menu's third child is the way back to the start panel, and it also removes the
        // running level.
        Scene.Click(Main.GameOperationPanel.transform.GetChild(2).gameObject);
        Assert.Equal(new[] { "StartPanel" }, Shown());
        Assert.Equal(0, Main.AllLevelPanel.transform.childCount);
    }

    [Fact]
    public void GalleryShowsSavedPhotosAndOpensTheBigOne()
    {
        Launch();
        // Set after Launch, this still shows in the gallery, so saved photos are read when the
        // panel opens. Photo 3 opens the big picture defaet3, while photo 4, which has no sprite,
        // opens nothing.
        PlayerPrefs.SetInt("photo3", 1);
        Scene.Click(scene.PhotoButton);
        var photos = PhotoShowWhat.Instance;
        Assert.Equal(new[] { "PhotoShowPanel" }, Shown());
        Assert.Equal("photo3", Sprite(photos.PhotoList[3]));
        Assert.Null(Sprite(photos.PhotoList[4]));
        Scene.Click(photos.PhotoList[4].gameObject);
        Assert.False(photos.BigPhotoPanel.activeSelf);
        Scene.Click(photos.PhotoList[3].gameObject);
        Assert.True(photos.BigPhotoPanel.activeSelf);
        Assert.Equal("defaet3", photos.BigPhoto.sprite.name);
    }

    [Fact]
    public void MenuHintAndVideoPanelsPauseTheGame()
    {
        Launch();
        Open(1);
        Scene.Click(Level.GameOperation);
        // Opening the menu or the video panel sets timeScale to 0; Continue and Back set it to 1
        // again.
        Assert.Equal(0, Time.timeScale);
        Scene.Click(scene.ContinueButton);
        Assert.False(Main.GameOperationPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Scene.Click(Level.VideoButton);
        Assert.Equal(0, Time.timeScale);
        Scene.Click(scene.VideoBackButton);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SoundButtonMutesAndRestoresAllAudio()
    {
        Launch();
        Open(1);
        Scene.Click(Level.GameOperation);
        // The sound button disables every AudioSource and changes its sprite. After menu child 1
        // is clicked, AudiosList[6] is not playing. Turning sound back on enables them all, and
        // AudiosList[4], which plays at launch, is playing.
        Scene.Click(scene.SoundButton);
        Assert.All(Main.AudiosList, a => Assert.False(a.enabled));
        Assert.Equal("sound-close", Sprite(scene.SoundButton));
        Scene.Click(Main.GameOperationPanel.transform.GetChild(1).gameObject);
        Assert.False(Main.AudiosList[6].isPlaying);
        Scene.Click(Level.GameOperation);
        Scene.Click(scene.SoundButton);
        Assert.All(Main.AudiosList, a => Assert.True(a.enabled));
        Assert.True(Main.AudiosList[4].isPlaying);
        Assert.Equal("sound-open", Sprite(scene.SoundButton));
    }
}
