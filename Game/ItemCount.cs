using UnityEngine;

/// <summary>
/// Polls the InApp item count for the chosen item every frame and writes it to the label on this
/// object.
/// </summary>
public class ItemCount : MonoBehaviour {
    public enum itemName
    {
        mega,
        vacuumSmall,
        vacuumBig,
        doublecoin,
        life
    }
    public itemName itemname;
    UILabel label;
	// Use this for initialization
	void Start () {
        label = GetComponent<UILabel>();
	
	}
	
	// Update is called once per frame
	void Update () {
        switch (itemname)
        {
            case itemName.mega: label.text = InApp.m_Instance.megabooster.ToString(); break;
            case itemName.vacuumSmall: label.text = InApp.m_Instance.vacuumSmall.ToString(); ; break;
            case itemName.vacuumBig: label.text = InApp.m_Instance.vacuuBig.ToString(); ; break;
            case itemName.doublecoin: label.text = InApp.m_Instance.doubleCoinCrystal.ToString(); ; break;
            case itemName.life: label.text = InApp.m_Instance.life.ToString(); break;
        }
	}
}
