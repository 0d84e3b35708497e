/*
 * Keeps the skin and trail toggles in step with PlayerPrefs, where "B"+name marks an item as owned
 * and "S"+name marks it as chosen. Start enables only owned toggles and turns on the saved choice.
 * Select and T_Select store a new choice if the item is owned, or switch back to the previous
 * toggle if not.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InventoryMaster : MonoBehaviour
{
    private GameObject[] Equip;
    private GameObject[] TEquip;
    private GameObject PastSelected;
    private GameObject T_PastSelected;
    private GameObject Selected;
    private GameObject T_Selected;

    void Start()
    {

        // Sorting by name makes index 0 the alphabetically first item, which Start always marks as
        // owned.
        Equip = GameObject.FindGameObjectsWithTag("Equip").OrderBy(go => go.name).ToArray();
        TEquip = GameObject.FindGameObjectsWithTag("TEquip").OrderBy(go => go.name).ToArray();
        PlayerPrefs.SetInt("B" + Equip[0].name, 1);
        PlayerPrefs.SetInt("B" + TEquip[0].name, 1);
        for (int i = 0; i < Equip.Length; i++)
        {
            if (PlayerPrefs.GetInt("B" + Equip[i].name, 0) == 1)
                Equip[i].GetComponent<Toggle>().interactable = true;
            else
                Equip[i].GetComponent<Toggle>().interactable = false;
            // If more than one item is flagged as selected, the last in name order becomes
            // PastSelected.
            if (PlayerPrefs.GetInt("S" + Equip[i].name, 0) == 1)
            {
                PastSelected = Equip[i];
                Equip[i].GetComponent<Toggle>().isOn = true;
            }

        }
        for (int i = 0; i < TEquip.Length; i++)
        {
            if (PlayerPrefs.GetInt("B" + TEquip[i].name, 0) == 1)
                TEquip[i].GetComponent<Toggle>().interactable = true;
            else
                TEquip[i].GetComponent<Toggle>().interactable = false;
            if (PlayerPrefs.GetInt("S" + TEquip[i].name, 0) == 1)
            {
                T_PastSelected = TEquip[i];
                TEquip[i].GetComponent<Toggle>().isOn = true;
            }
        }
       


    }

    public void Select()
    {
        // The clicked toggle is read from the event system; when none is set, the previous choice
        // is applied again.
        Selected = EventSystem.current.currentSelectedGameObject;
        if (Selected == null)
            Selected = PastSelected;
        if (PlayerPrefs.GetInt("B" + Selected.name, 0) == 1)
        {

            // Clears S0 and SA, SB and SC 0 through 44 before setting the new flag, so only items
            // named in that range lose an earlier selection.
            for (int i = 0; i < 45; i++)
            {
                PlayerPrefs.SetInt("S0", 0);
                PlayerPrefs.SetInt("SA" + i, 0);
                PlayerPrefs.SetInt("SB" + i, 0);
                PlayerPrefs.SetInt("SC" + i, 0);
            }


            PlayerPrefs.SetInt("S" + Selected.name, 1);
            Debug.Log("Skin Changed" + Selected.name);
            PastSelected = Selected;

        }
        else
        {
            // Checks the last owned choice again, so the stored selection and the visible toggle
            // agree.
            PastSelected.GetComponent<Toggle>().isOn = true;
            Debug.Log("Locked");

        }
    }

    public void T_Select()
    {
        T_Selected = EventSystem.current.currentSelectedGameObject;
        if (T_Selected == null)
            T_Selected = T_PastSelected;
        if (PlayerPrefs.GetInt("B" + T_Selected.name, 0) == 1)
        {

            // Trails use S1 and ST0 through ST15 as their selection keys.
            for (int i = 0; i < 16; i++)
            {

                PlayerPrefs.SetInt("S1", 0);
                PlayerPrefs.SetInt("ST" + i, 0);
            }


            PlayerPrefs.SetInt("S" + T_Selected.name, 1);
            Debug.Log("Trail Changed" + T_Selected.name);
            T_PastSelected = T_Selected;

        }
        else
        {
            T_PastSelected.GetComponent<Toggle>().isOn = true;
            Debug.Log("Trail Locked");

        }
    }

}
