using UnityEngine;

/// <summary>
/// Radio-style selection across five NGUI buttons: the chosen one turns red and the rest white. It
/// needs at least five buttons.
/// </summary>
public class Checkbox : MonoBehaviour {

    public UIButton[] button;
    public enum ListTest
    {
        list1,
        list2,
        list3,
        list4,
        list5,
        none
    }
    public ListTest l = ListTest.none;
    /// <summary>
    /// defaultColor only takes effect after UpdateColor, which is why each ListN ends with UpColor.
    /// </summary>
    public void List1()
    {
        l = ListTest.list1;
        button[0].defaultColor = new Color32(255,0,0,255);
        button[1].defaultColor = new Color32(255, 255, 255, 255);
        button[2].defaultColor = new Color32(255, 255, 255, 255);
        button[3].defaultColor = new Color32(255, 255, 255, 255);
        button[4].defaultColor = new Color32(255, 255, 255, 255);
        UpColor();
    }
    public void List2()
    {
        l = ListTest.list2;
        button[0].defaultColor = new Color32(255, 255, 255, 255);
        button[1].defaultColor = new Color32(255, 0, 0, 255);
        button[2].defaultColor = new Color32(255, 255, 255, 255);
        button[3].defaultColor = new Color32(255, 255, 255, 255);
        button[4].defaultColor = new Color32(255, 255, 255, 255);
        UpColor();
    }
    public void List3()
    {
        l = ListTest.list3;
        button[0].defaultColor = new Color32(255, 255, 255, 255);
        button[1].defaultColor = new Color32(255, 255, 255, 255);
        button[2].defaultColor = new Color32(255, 0, 0, 255);
        button[3].defaultColor = new Color32(255, 255, 255, 255);
        button[4].defaultColor = new Color32(255, 255, 255, 255);
        UpColor();
    }
    public void List4()
    {
        l = ListTest.list4;
        button[0].defaultColor = new Color32(255, 255, 255, 255);
        button[1].defaultColor = new Color32(255, 255, 255, 255);
        button[2].defaultColor = new Color32(255, 255, 255, 255);
        button[3].defaultColor = new Color32(255,0,0, 255);
        button[4].defaultColor = new Color32(255, 255, 255, 255);
        button[0].UpdateColor(true, true);
        UpColor();
    }
    public void List5()
    {
        l = ListTest.list5;
        button[0].defaultColor = new Color32(255, 255, 255, 255);
        button[1].defaultColor = new Color32(255, 255, 255, 255);
        button[2].defaultColor = new Color32(255, 255, 255, 255);
        button[3].defaultColor = new Color32(255, 255, 255, 255);
        button[4].defaultColor = new Color32(255, 0, 0, 255);
        UpColor();
    }
    void UpColor()
    {
        button[0].UpdateColor(true, true);
        button[1].UpdateColor(true, true);
        button[2].UpdateColor(true, true);
        button[3].UpdateColor(true, true);
        button[4].UpdateColor(true, true);
    }
}
