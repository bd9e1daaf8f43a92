/*
 * Drives the word-list program end to end through the same click and type lines a user would
 * enter, then checks both the visible texts and test.json reread from disk. Each instance seeds
 * its own temporary folder and points Application.dataPath at it before any Scene is built, so
 * every Scene in a test reads and writes that copy. WithWords fills the add-word form and returns
 * to the menu. Saved parses the file anew on each call, so assertions see what was written rather
 * than in-memory state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, each on a data folder of its own, through the example's scene, clicks and
/// typing. The engine stand-in's state is static, so these run one at a time in this one class.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own directory.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public JobTests()
    {
        File.Copy(Path.Combine(AppContext.BaseDirectory, "test.json"), Path.Combine(folder, "test.json"));
        // Set before any Scene exists, so anything reading Application.dataPath during scene
        // start-up sees this folder.
        Application.dataPath = folder;
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    dictionary1 Saved()
    {
        dictionary1 saved = new dictionary1();
        saved.parseJson(File.ReadAllText(Path.Combine(folder, "test.json")));
        return saved;
    }

    /// <summary>
    /// Expects English and Chinese in alternating order; an odd count indexes past the array at
    /// pairs[i + 1]. Ends with click bck, so the menu is again the only open screen.
    /// </summary>
    static Scene WithWords(params string[] pairs)
    {
        Scene scene = new Scene();
        scene.Run("click addNewWord");
        for (int i = 0; i < pairs.Length; i += 2)
        {
            scene.Run("type engIpt " + pairs[i]);
            scene.Run("type chnIpt " + pairs[i + 1]);
            scene.Run("click afirm");
        }
        scene.Run("click bck");
        return scene;
    }

    /// <summary>
    /// Find returns null when no visible object of that name has a Text, so this then throws.
    /// </summary>
    static string Shown(Scene scene, string name)
    {
        return scene.Find<Text>(name).text;
    }

    [Fact]
    public void MenuOpensEachScreenAloneAndQuits()
    {
        Scene scene = new Scene();
        Assert.False(Screen.fullScreen);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        GameObject[] screens = { scene.ckr.menuObj, scene.ckr.addNewWordOBJ, scene.ckr.ecOBJ, scene.ckr.ceOBJ, scene.ckr.bookObj };
        string[] buttons = { "", "addNewWord", "ecPrac", "cePrac", "toBook" };
        // Starts at 1 because screens[0] is the menu, which has no opening button.
        for (int i = 1; i < screens.Length; i++)
        {
            scene.Run("click " + buttons[i]);
            Assert.Equal(new[] { screens[i] }, screens.Where(screen => screen.active));
            scene.Run("click bck");
            Assert.Equal(new[] { screens[0] }, screens.Where(screen => screen.active));
        }
        scene.Run("click exitBt");
        Assert.True(scene.quit);
    }

    [Fact]
    public void AddWordSavesBothDirectionsAndRefusesEmptyOrExisting()
    {
        Scene scene = WithWords("apple", "苹果");
        Assert.Equal("苹果", Saved().engChn["apple"]);
        Assert.Equal("apple", Saved().chnEng["苹果"]);
        scene.Run("click addNewWord");
        Assert.Equal("", scene.Find<InputField>("engIpt").text);
        Assert.Equal("", scene.Find<InputField>("chnIpt").text);
        // Three refusals in a row: pear with the Chinese field empty (it was cleared on
        // reopening), apple already saved, then 苹果 already saved with pear.
        string[] refused = { "type engIpt pear", "click afirm", "type engIpt apple", "type chnIpt 梨", "click afirm",
            "type chnIpt 苹果", "type engIpt pear", "click afirm" };
        foreach (string line in refused)
            scene.Run(line);
        Assert.Single(Saved().engChn);
        Assert.Single(Saved().chnEng);
    }

    [Fact]
    public void EnglishToChineseDrillCountsTextContainedInTheChinese()
    {
        Scene scene = WithWords("apple", "苹果", "cat", "小猫");
        scene.Run("click ecPrac");
        string word = Shown(scene, "tit");
        Assert.Equal("剩余2", Shown(scene, "res"));
        // Typing alone is the answer, since InputField's setter raises onValueChanged; a wrong
        // answer must leave progress and the title unchanged.
        scene.Run("type cpt 狗");
        Assert.Empty(Saved().checkedEng);
        Assert.Equal(word, Shown(scene, "tit"));
        string chinese = Saved().engChn[word];
        // Drops the first character, e.g. 苹果 becomes 果, which is still contained in the Chinese
        // and must count, saving the full Chinese.
        scene.Run("type cpt " + chinese.Substring(1));
        Assert.Equal(chinese, Saved().checkedEng[word]);
        Assert.Equal("剩余1", Shown(scene, "res"));
        Assert.NotEqual(word, Shown(scene, "tit"));
    }

    [Fact]
    public void ChineseToEnglishDrillCountsOnlyTheExactEnglish()
    {
        Scene scene = WithWords("apple", "苹果", "cat", "小猫");
        scene.Run("click cePrac");
        string word = Shown(scene, "tit");
        string english = Saved().chnEng[word];
        // For apple this types pple, which must not count because only the exact English does.
        scene.Run("type cpt " + english.Substring(1));
        Assert.Empty(Saved().checkedChn);
        Assert.Equal("剩余2", Shown(scene, "res"));
        scene.Run("type cpt " + english);
        Assert.Equal(english, Saved().checkedChn[word]);
        Assert.Equal("剩余1", Shown(scene, "res"));
        Assert.NotEqual(word, Shown(scene, "tit"));
    }

    [Fact]
    public void WordBookListsEveryWordAndSearchesByEnglishPrefixUntilClearedAndShowsWordsAddedSinceLastOpened()
    {
        Scene scene = WithWords("apple", "苹果", "banana", "香蕉", "apricot", "杏子");
        scene.Run("click toBook");
        Assert.Equal(new[] { "apple 苹果", "banana 香蕉", "apricot 杏子" }, Rows(scene));
        scene.Run("type cpt ap");
        Assert.Equal(new[] { "apple 苹果", "apricot 杏子" }, Rows(scene));
        // With no text after the name, Run sets the field to "", which must restore the full list.
        scene.Run("type cpt");
        Assert.Equal(new[] { "apple 苹果", "banana 香蕉", "apricot 杏子" }, Rows(scene));
        foreach (string line in new[] { "click bck", "click addNewWord", "type engIpt cherry", "type chnIpt 樱桃", "click afirm", "click bck", "click toBook" })
            scene.Run(line);
        Assert.Equal(new[] { "apple 苹果", "banana 香蕉", "apricot 杏子", "cherry 樱桃" }, Rows(scene));
    }

    static IEnumerable<string> Rows(Scene scene)
    {
        // Rows come from UiCont's children in order; each is expected to carry a wordPref.
        foreach (Transform row in scene.ckr.bookObj.GetComponent<noteBookScr>().UiCont.transform)
        {
            wordPref words = row.gameObject.GetComponent<wordPref>();
            yield return words.eng.text + " " + words.chn.text;
        }
    }

    [Fact]
    public void WordFileKeepsWordsAndProgressAndWipesAfterFullRound()
    {
        Scene first = WithWords("apple", "苹果", "cat", "小猫");
        first.Run("click ecPrac");
        string answered = Shown(first, "tit");
        first.Run("type cpt " + Saved().engChn[answered]);

        // A new Scene over the same folder must show the progress saved by the first one.
        Scene second = new Scene();
        second.Run("click ecPrac");
        Assert.Equal("剩余1", Shown(second, "res"));
        string last = Shown(second, "tit");
        Assert.NotEqual(answered, last);
        second.Run("type cpt " + Saved().engChn[last]);
        // Answering the last remaining word must clear checkedEng and reset the count to both
        // words.
        Assert.Empty(Saved().checkedEng);
        Assert.Equal("剩余2", Shown(second, "res"));
    }
}
