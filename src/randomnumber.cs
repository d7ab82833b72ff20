/*
 * Runs the menu screen: a toggle between two cars with a purchase gate on the second, a name
 * prompt that shows until a name is submitted, single and multiplayer start buttons, and scene
 * loads. Most state lives in PlayerPrefs: "buy" marks the second car as bought, "para" holds the
 * money balance, "IsimGirildi" records that a name was entered, and "Rakip" stores the opponent
 * number. Update reapplies button visibility every frame from i, the buy flag and which car is
 * active, and it rereads the money and internet flags. multiple shows a checking panel and calls
 * netcontrol two seconds later, and oyuncusec loads the race scene seven seconds after it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class randomnumber : MonoBehaviour {
    public bool i;
    public GameObject car1, car2;
    public int buybutonkontrol;
    public GameObject buybutongorsel;
    public Text toplampara;
    public GameObject parayokgorsel;
    public int toplamparanekadar;
    public GameObject secim2button;
    public GameObject secim1button;
    public GameObject internetcontrol;
    public GameObject internetyok;
    public GameObject secbutton;
    public GameObject geributton;
    public Animator anim;
    public Animator anim2;
    /// <summary>
    /// Because this is static, the value is shared by all instances, and Update shows it in the no
    /// label.
    /// </summary>
    public static int number;
    public Text no;
    public InputField name;
    public int isimgirildi;
    public GameObject isimalani;
    int internetcek;
    void Start()
    {
        car1.SetActive(true);
        car1.SetActive(false);
        parayokgorsel.SetActive(false);
        PlayerPrefs.SetInt("Opponents",1);
        Time.timeScale = 1;
        RaceManager.baslat = false;
        PlayerPrefs.SetInt("internetbakma", 0);
        internetcontrol.SetActive(false);
        internetyok.SetActive(false);
        secbutton.SetActive(true);
        geributton.SetActive(true);
        anim = anim.GetComponent<Animator>();
        anim2 = anim2.GetComponent<Animator>();
        buybutonkontrol = PlayerPrefs.GetInt("buy");
        // A buy value other than 0 or 1 leaves the buy button as it was set in the scene.
        if (buybutonkontrol == 0)
        {
            buybutongorsel.SetActive(true);
        }
        else if (buybutonkontrol == 1)
        {
            buybutongorsel.SetActive(false);
        }
        isimgirildi = PlayerPrefs.GetInt("IsimGirildi");
        if (isimgirildi == 1)
        {
            isimalani.SetActive(false);
        }
        else
        {
            isimalani.SetActive(true);
        }
    }
    
    void Update()
    {
        if (car1.activeSelf)
        {
            buybutongorsel.SetActive(false);
        }
        // This runs after the car1 check, so when car2 is active and not yet bought, the button
        // ends up visible. buybutonkontrol here still holds last frame's PlayerPrefs read, which
        // is refreshed below.
        if (buybutonkontrol == 0  && car2.activeSelf)
        {
            buybutongorsel.SetActive(true);
        }
        else if (buybutonkontrol == 1)
        {
            buybutongorsel.SetActive(false);
        }

        if (i == true)
        {
            secim2button.SetActive(true);
            secim1button.SetActive(false);
        }
        else
        {
            secim2button.SetActive(false);
            secim1button.SetActive(true);
        }
        buybutonkontrol = PlayerPrefs.GetInt("buy");
        toplamparanekadar = PlayerPrefs.GetInt("para");
        // A negative balance is reset to 0 in storage, but toplamparanekadar keeps the negative
        // value until the next frame reads it again.
        if(toplamparanekadar < 0)
        {
            PlayerPrefs.SetInt("para",0);
         }
        toplampara.text = string.Empty + PlayerPrefs.GetInt("para");
        // netcontrol uses this cached value, so it reflects the "internet" preference as of the
        // last Update.
        internetcek = PlayerPrefs.GetInt("internet");
        no.text = string.Empty + number;
    }
    public void oyuncusec()
    {
        cubetransform.multiplayer = true;
        geributton.SetActive(false);
        secbutton.SetActive(false);
        anim2.SetBool("Run",true);
        // With int bounds, Random.Range excludes the upper bound, so the number runs from 123562
        // to 889964. rakipname reads it back to build the opponent's "GUEST" label.
        number = Random.Range(123562, 889965);
        PlayerPrefs.SetInt("Rakip",number);
        // The scene loads after a seven-second delay, while anim2 plays its Run state.
        Invoke("multiplayersahneyukle",7);
    }
    public void multiple()
    {
        PlayerPrefs.SetInt("internetbakma", 1);
        anim.SetBool("Single",false);
        internetcontrol.SetActive(true);
        Invoke("netcontrol",2);

    }
    public void single()
    {
        anim.SetBool("Single",true);
    }
    public void face()
    {
        Application.OpenURL("https://www.facebook.com/welsarixsgames");
    }
    public void moregame()
    {
        Application.OpenURL("market://search?q=pub:WelsaRix");
    }
    public void geri()
    {       
        anim.SetBool("Single", false);
        anim.SetBool("Multiple", false);
    }
    public void multiplayersahneyukle()
    {
        Loading.show();
        Application.LoadLevel("M_car");
    }
    public void submit()
    {
        // playername reads this "Name" preference every frame. Setting IsimGirildi to 1 keeps the
        // prompt hidden at the next Start.
        PlayerPrefs.SetString("Name",name.text);
        PlayerPrefs.SetInt("IsimGirildi", 1);
        isimalani.SetActive(false);
    }
    public void singleplay()
    {
        RaceManager.baslat = true;
        cubetransform.multiplayer = false;
        Loading.show();
        Application.LoadLevel("M_car");

    }
    /// <summary>
    /// An internet value of 0 shows the no-connection panel. Any other value opens the multiplayer
    /// menu through the animator's Multiple flag.
    /// </summary>
    public void netcontrol()
    {if (internetcek == 0)
        {
            internetcontrol.SetActive(false);
            internetyok.SetActive(true);
        }
        else
        {
            internetcontrol.SetActive(false);
            anim.SetBool("Multiple", true);
        }
    }
    public void backmenu()
    {
        internetcontrol.SetActive(false);
        internetyok.SetActive(false);

    }
    public void anamenugit()
    {
        Loading.show();
        Application.LoadLevel("Menu");
    }
    /// <summary>
    /// car1 and car2 are saved as car 0 and car 1 before the game returns to Menu.
    /// </summary>
    public void car1secildi()
    {
        PlayerPrefs.SetInt("car", 0);
        Loading.show();
        Application.LoadLevel("Menu");
    }
    public void car2secildi()
    {
        PlayerPrefs.SetInt("car", 1);
        Loading.show();
        Application.LoadLevel("Menu");
    }
    public void buybutton()
    {
        // The check is strictly greater than 30000. A balance of 30000 shows the no-money image
        // for two seconds, while 30001 buys the car and leaves 1.
        if (30000 < toplamparanekadar)
        {
            toplamparanekadar = toplamparanekadar - 30000;
            PlayerPrefs.SetInt("para", toplamparanekadar);
            PlayerPrefs.SetInt("buy", 1);
            buybutongorsel.SetActive(false);
        }
        else
        {
            parayokgorsel.SetActive(true);
            Invoke("gorselkapa", 2);
        }
    }
    public void gorselkapa()
    {
        parayokgorsel.SetActive(false);
    }
    public void storegit()
    {
        Loading.show();
        Application.LoadLevel("Store");
    }
    /// <summary>
    /// Toggles i between the two cars. Switching to car2 shows the buy button only while it is
    /// unbought, and switching to car1 always hides it.
    /// </summary>
    public void arabasecimoklari()
    {
        if (i == true)
        {
            i = false;
            car1.SetActive(false);
            car2.SetActive(true);
            if (buybutonkontrol == 0)
        {
            buybutongorsel.SetActive(true);
        }
        else
        {
            buybutongorsel.SetActive(false);
        }
           
      
            return;
        }
        i = true;
        car1.SetActive(true);
        car2.SetActive(false);
        
       
        buybutongorsel.SetActive(false);

    }
}
