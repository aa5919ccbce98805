/*
 * Holds the inventory as a fixed array of item references, with a matching UI slot widget for each
 * item, and also runs the crosshair and a fading info text. AddItem fills the first empty slot and
 * spawns a widget at XCases, which advances 35 units per item. RemoveItem and Reitem clear the
 * first matching slot, and reBuildCases repacks the remaining widgets from x = 5. Each frame,
 * Update raycasts from PlayerHead into mouseCast and fades the crosshair, its highlight and the
 * text. Other scripts find this component through the Interface tag.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class Interface : MonoBehaviour
{
    public GameObject[] InventoryItems;
    public GameObject caseItem;
    public AudioClip[] soundsInterface;
    public GameObject mouseCast;
    public Image mit;
    public Image mitLight;
    public Text textInfo;

    public Transform PlayerHead;

    [HideInInspector] public int ActiveMit;

    private GameObject[] casesNow;
    private float XCases;
    private AudioSource au;

    private bool offMit;
    void Start()
    {
        XCases = 5;
        casesNow = new GameObject[InventoryItems.Length];
        au = GetComponent<AudioSource>();
    }

    void Update()
    {
        RaycastHit hit;
        // When the ray hits nothing, mouseCast keeps the last object hit.
        if (Physics.Raycast(PlayerHead.position, PlayerHead.transform.forward, out hit))
        {
            mouseCast = hit.collider.gameObject;
        }

        if (offMit == false)
        {
            mit.color = Vector4.Lerp(mit.color, new Vector4(1, 1, 1, 1), 0.1f);

            // ActiveMit counts frames down. While it is above zero the highlight gains 0.25 alpha
            // per frame; at zero it loses 0.25 per frame, so a full fade takes four frames.
            if (ActiveMit == 0)
            {
                if (mitLight.color.a > 0)
                {
                    mitLight.color = new Vector4(1, 1, 1, mitLight.color.a - 0.25f);
                }
            }
            if(ActiveMit > 0)
            {
                ActiveMit--;
                if (mitLight.color.a < 1)
                {
                    mitLight.color = new Vector4(1, 1, 1, mitLight.color.a + 0.25f);
                }
            }
        }

        if(offMit == true)
        {
            mitLight.color = Vector4.Lerp(mitLight.color, new Vector4(1, 1, 1, 0), 0.1f);
            mit.color = Vector4.Lerp(mit.color, new Vector4(1, 1, 1, 0), 0.1f);
        }

        // infoText sets alpha to 5, well above the visible maximum of 1, so the text stays fully
        // visible for about 80 frames ((5 − 1) / 0.05) before the fade shows.
        if (textInfo.color.a > 0)
        {
            textInfo.color = new Vector4(1,1,1,textInfo.color.a - 0.05f);
        }
    }


    /// <summary>
    /// If every slot is full, the item is dropped with no widget and no sound. The item needs an
    /// Item component to supply the icon.
    /// </summary>
    public void AddItem(GameObject newItem)
    {
        bool oneItem = false;

        for (int i = 0; i < InventoryItems.Length; i++)
        {
            if (InventoryItems[i] == null && oneItem == false)
            {
                oneItem = true;
                InventoryItems[i] = newItem;
                casesNow[i] = Instantiate(caseItem, transform);
                casesNow[i].GetComponent<CaseItem>().iconSprite = newItem.GetComponent<Item>().iconItem;
                casesNow[i].GetComponent<CaseItem>().xx = XCases;
                XCases += 35;
                au.PlayOneShot(soundsInterface[0], 0.8f);
            }
        }
    }

    /// <summary>
    /// Only the first matching slot is cleared. reBuildCases then recomputes XCases from the
    /// widgets that remain, even when nothing matched.
    /// </summary>
    public void RemoveItem(GameObject resourceItem)
    {
        bool oneItem = false;
        for (int i = 0; i < InventoryItems.Length; i++)
        {
            if (InventoryItems[i] == resourceItem && oneItem == false)
            {
                oneItem = true;
                casesNow[i].GetComponent<CaseItem>().DeleteCase();
                InventoryItems[i] = null;
                XCases -= 35;
            }
        }
        reBuildCases();
    }

    /// <summary>
    /// Reads Data/Languages/&lt;GlobalGame.Language&gt;/&lt;fileName&gt;.txt, relative to the
    /// working directory, on every call and shows one line upper-cased. Lines are numbered from 1,
    /// so 9 shows the ninth line. A missing file or an out-of-range number throws.
    /// </summary>
    public void infoText(string fileName, int numberString)
    {
        string[] line = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/"+ fileName +".txt");
        textInfo.text = line[numberString - 1].ToUpper();
        textInfo.color = new Vector4(1, 1, 1, 5);
        au.PlayOneShot(soundsInterface[1], 0.5f);
    }

    /// <summary>
    /// Swaps the first slot holding itemBefore for itemAfter; if itemBefore is not held, nothing is
    /// added. AddItem puts itemAfter in the first empty slot, which may come before the freed one.
    /// </summary>
    public void Reitem(GameObject itemBefore, GameObject itemAfter)
    {
        bool oneItem = false;
        for (int i = 0; i < InventoryItems.Length; i++)
        {
            if (InventoryItems[i] == itemBefore && oneItem == false)
            {
                oneItem = true;
                casesNow[i].GetComponent<CaseItem>().DeleteCase();
                InventoryItems[i] = null;
                XCases -= 35;
            }
        }

        if(oneItem)
        {
            AddItem(itemAfter);
        }

        reBuildCases();
    }

    /// <summary>
    /// Widgets whose del flag is set are skipped, so the rest line up at 5, 40, 75 … in slot order.
    /// XCases ends as the next free position.
    /// </summary>
    void reBuildCases()
    {
        float x = 5;
        for (int i = 0; i < casesNow.Length; i++)
        {
            if(casesNow[i] != null)
            {
                if(casesNow[i].GetComponent<CaseItem>().del == false)
                {
                    casesNow[i].GetComponent<CaseItem>().xx = x;
                    x += 35;
                }
            }
        }
        XCases = x;
    }

    public void SoundPlay(int numberSound, float vol)
    {
        au.PlayOneShot(soundsInterface[numberSound], vol);
    }

    public void MitOff(bool x)
    {
        offMit = x;
    }
}
