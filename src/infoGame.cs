/*
 * Switches one menu canvas between tabs for skins, animal info icons, an animal detail view and
 * other games by turning GameObjects on and off. Each tab method hides every Animals and
 * Animalsinfo pair, shows its own panel and sets the header text. Start opens the skin tab, and
 * indexinfo buttons call animalInfoFunction with an index into the two parallel arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class infoGame : MonoBehaviour
{
    public GameObject[] Animals;
    public GameObject[] Animalsinfo;
    public GameObject Animalsicon;
    public GameObject infoCanvas;
    public GameObject inappPanel;
    public GameObject moreGames;
    public GameObject BackBtn;
    public GameObject AllCanvases;
    public Text infotxt;

    // Use this for initialization
    void Start()
    {
        InappPanel();
        BackBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {


    }
    public void animalInfoFunction(int indexno)
    {
        // indexno must be valid for both arrays. The icon grid is hidden and Back is shown, and
        // BackToIcon reverses this.
        Animals[indexno].SetActive(true);
        Animalsinfo[indexno].SetActive(true);
        Animalsicon.SetActive(false);
        BackBtn.SetActive(true);
    }
    public void EndAllinfo()
    {
        infoCanvas.SetActive(false);
        // The loop is bounded by Animalsinfo.Length but also indexes Animals, so Animals needs at
        // least as many entries.
        for (int i = 0; i < Animalsinfo.Length; i++)
        {
            Animals[i].SetActive(false);
            Animalsinfo[i].SetActive(false);
        }

        // Sets game time back to normal speed after the info canvas closes.
        Time.timeScale = 1;
    }
    public void AnimalIconsPanel()
    {
        infotxt.text = "Info";
        moreGames.SetActive(false);
        Animalsicon.SetActive(true);
        for (int i = 0; i < Animalsinfo.Length; i++)
        {
            Animals[i].SetActive(false);
            Animalsinfo[i].SetActive(false);
        }
        inappPanel.SetActive(false);
        // Hidden explicitly because a loop bounded by Animalsinfo.Length can stop before element
        // 12.
        Animals[12].SetActive(false);
    }
    public void InappPanel()
    {
        inappPanel.SetActive(true);
        moreGames.SetActive(false);
        infotxt.text = "Skin";
        for (int i = 0; i < Animalsinfo.Length; i++)
        {
            Animals[i].SetActive(false);
            Animalsinfo[i].SetActive(false);
        }
        // Element 12, the skin preview, is the only entry shown on the Skin tab, so Animals needs
        // at least 13 entries.
        Animals[12].SetActive(true);
        Animalsicon.SetActive(false);
        // Back only returns to the icon grid, so it has no use on the skin tab.
        BackBtn.SetActive(false);
    }

    public void moreGamesPanel()
    {        
        infotxt.text = "Games";
        moreGames.SetActive(true);
        for (int i = 0; i < Animalsinfo.Length; i++)
        {
            Animals[i].SetActive(false);
            Animalsinfo[i].SetActive(false);
        }
        Animalsicon.SetActive(false);
        BackBtn.SetActive(false);
        inappPanel.SetActive(false);
        Animals[12].SetActive(false);
    }
    public void BackToIcon()
    {
        for (int i = 0; i < Animalsinfo.Length; i++)
        {
            Animals[i].SetActive(false);
            Animalsinfo[i].SetActive(false);
        }
        Animalsicon.SetActive(true);
        BackBtn.SetActive(false);
    }
    public void MainScene()
    {
        // Loads the scene at build index 2.
        SceneManager.LoadScene(2);
    }
    public void FuriousPlayer()
    {
        // These methods open another game's store page through the platform's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.furious.tiger");
    }
    public void FuriousBear()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.bear.furious");
    }
    public void Furiousdragon()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.Leopard.furious&hl=en");
    }
    public void Furiouswolf()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.wolf.furious");
    }
    public void Furiouscougar()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.cougar.furious");
    }
    public void Furiouscrocodile()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.crocodile.furious");
    }
}
