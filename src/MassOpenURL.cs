/*
 * On start, opens one URL per number from frm up to but excluding to, each made by appending the
 * number to link.
 */
using UnityEngine;

public class MassOpenURL : MonoBehaviour
{
    public string link = "http://go4quiz.com/category/ussr/page/";
    public int frm = 20;
    public int to = 40;

    void Start()
    {
        for (int i = frm; i < to; i++)
        {
            Application.OpenURL(link + i);
        }
    }
}
