// The host's part, since the engine can't be had: builds in code what the scene would hold, runs
// its frames, and takes typed clicks and text from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scene scene = new Scene();
Console.WriteLine(scene.Print());
string line;
while (!scene.quit && (line = Console.ReadLine()) != null)
{
    scene.Run(line);
    Console.WriteLine(scene.Print());
}

/// <summary>
/// The menu and its four screens on a canvas, with every script's public fields set as the scene
/// would set them; only the menu starts active.
/// </summary>
public class Scene
{
    readonly GameObject canvas;
    public readonly clickers ckr;
    public bool quit;

    public Scene()
    {
        EngineLoop.NewScene();
        canvas = new GameObject("Canvas");
        Application.quitting += () => quit = true;
        jsonReader jdr = new GameObject("jsonReader").AddComponent<jsonReader>();
        ckr = new GameObject("clickers").AddComponent<clickers>();
        ckr.jrd = jdr;

        ckr.menuObj = Panel("menu");
        ckr.menuObj.active = true;
        ckr.addNewWord = Add<Button>(ckr.menuObj, "addNewWord");
        ckr.exitBt = Add<Button>(ckr.menuObj, "exitBt");
        ckr.toBook = Add<Button>(ckr.menuObj, "toBook");
        ckr.ecPrac = Add<Button>(ckr.menuObj, "ecPrac");
        ckr.cePrac = Add<Button>(ckr.menuObj, "cePrac");

        ckr.addNewWordOBJ = Panel("addWord");
        newWordScript form = ckr.addNewWordOBJ.AddComponent<newWordScript>();
        form.ckr = ckr;
        form.jdr = jdr;
        form.engIpt = Add<InputField>(ckr.addNewWordOBJ, "engIpt");
        form.chnIpt = Add<InputField>(ckr.addNewWordOBJ, "chnIpt");
        form.afirm = Add<Button>(ckr.addNewWordOBJ, "afirm");
        form.bck = Add<Button>(ckr.addNewWordOBJ, "bck");

        ckr.ecOBJ = Panel("engChnDrill");
        Drill(ckr.ecOBJ.AddComponent<ecTestSc>(), ckr.ecOBJ, jdr);
        ckr.ceOBJ = Panel("chnEngDrill");
        Drill(ckr.ceOBJ.AddComponent<ceTestSc>(), ckr.ceOBJ, jdr);

        GameObject row = new GameObject("wordPref");
        wordPref rowScript = row.AddComponent<wordPref>();
        rowScript.eng = Add<Text>(row, "eng");
        rowScript.chn = Add<Text>(row, "chn");

        ckr.bookObj = Panel("book");
        noteBookScr book = ckr.bookObj.AddComponent<noteBookScr>();
        book.ckr = ckr;
        book.jrd = jdr;
        book.prefeb1 = row;
        book.cpt = Add<InputField>(ckr.bookObj, "cpt");
        book.bck = Add<Button>(ckr.bookObj, "bck");
        book.UiCont = Child(ckr.bookObj, "UiCont");

        EngineLoop.RunFrame();
    }

    /// <summary>
    /// Sets the public fields that both drills share.
    /// </summary>
    void Drill(dynamic drill, GameObject panel, jsonReader jdr)
    {
        drill.ckr = ckr;
        drill.jdr = jdr;
        drill.cpt = Add<InputField>(panel, "cpt");
        drill.bck = Add<Button>(panel, "bck");
        drill.res = Add<Text>(panel, "res");
        drill.tit = Add<Text>(panel, "tit");
    }

    GameObject Panel(string name)
    {
        GameObject panel = Child(canvas, name);
        panel.active = false;
        return panel;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Add<T>(GameObject parent, string name) where T : Component, new()
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Runs a typed line, `click NAME` or `type NAME TEXT`, then one frame.
    /// </summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', 3);
        string name = words.Length > 1 ? words[1] : "";
        if (words[0] == "click")
            Find<Button>(name)?.onClick.Invoke();
        else if (words[0] == "type")
            Find<InputField>(name)?.text = words.Length > 2 ? words[2] : "";
        EngineLoop.RunFrame();
    }

    /// <summary>
    /// The visible component of that type on an object of that name, or null.
    /// </summary>
    public T Find<T>(string name) where T : Component
    {
        return Visible(canvas.transform).Where(gameObject => gameObject.name == name)
            .Select(gameObject => gameObject.GetComponent<T>()).FirstOrDefault(component => component != null);
    }

    static IEnumerable<GameObject> Visible(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (!child.gameObject.active)
                continue;
            yield return child.gameObject;
            foreach (GameObject gameObject in Visible(child))
                yield return gameObject;
        }
    }

    /// <summary>
    /// Each visible text and input field with its name and text, each button by its name.
    /// </summary>
    public string Print()
    {
        List<string> lines = new List<string>();
        foreach (GameObject gameObject in Visible(canvas.transform))
        {
            if (gameObject.GetComponent<Text>() is Text text)
                lines.Add(gameObject.name + ": " + text.text);
            else if (gameObject.GetComponent<InputField>() is InputField field)
                lines.Add(gameObject.name + ": [" + field.text + "]");
            else if (gameObject.GetComponent<Button>() != null)
                lines.Add("<" + gameObject.name + ">");
        }
        return string.Join("\n", lines) + "\n--";
    }
}
