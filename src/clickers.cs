/*
 * Switches the app between its panels, keeping one active at a time. Each button hides the current
 * panel and shows its target, and currentUI remembers which one is showing. The quiz, add-word and
 * notebook screens return here through backtoMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class clickers : MonoBehaviour
{
    public jsonReader jrd;
    
    public Button addNewWord;
    public Button exitBt;
    public Button toBook;

    public GameObject addNewWordOBJ;
    public GameObject ecOBJ;
    public GameObject bookObj;
    public GameObject ceOBJ;

    public Button ecPrac;
    public Button cePrac;
    

    public GameObject menuObj;
    /// <summary>
    /// Starts as the menu, so the menu panel must be the visible one when the scene begins.
    /// </summary>
    GameObject currentUI;
    void Start()
    {
        Screen.fullScreen = false;
        // Fixes the window at 1280x720, not fullscreen.
        Screen.SetResolution(1280,720,false);
        toBook.onClick.AddListener(ToBookFunc);
        addNewWord.onClick.AddListener(ToNewWord);
        ecPrac.onClick.AddListener(ToEngChn);
        cePrac.onClick.AddListener(ToChnEng);
        exitBt.onClick.AddListener(exitFunc);

        currentUI = menuObj;
    }

    void ToBookFunc()
    {
        // Hides the panel on screen before currentUI moves to the new one, so two panels are never
        // active together.
        currentUI.active = false;
        currentUI = bookObj;
        bookObj.active = true;
    }

    void ToEngChn()
    {
        currentUI.active = false;
        currentUI = ecOBJ;
        ecOBJ.active = true;
    }

    void ToChnEng()
    {
        currentUI.active = false;
        currentUI = ceOBJ;
        ceOBJ.active = true;
    }
    void exitFunc()
    {
        Application.Quit();
    }

    void ToNewWord()
    {
        currentUI.active = false;
        currentUI = addNewWordOBJ;
        addNewWordOBJ.active = true;
    }

    /// <summary>
    /// Public so that the other screens' back buttons can return here.
    /// </summary>
    public void backtoMenu()
    {
        currentUI.active = false;
        currentUI = menuObj;
        menuObj.active = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
