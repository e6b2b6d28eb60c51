/*
 * Initializes its listed views one after another, awaiting each before starting the next.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Threading.Tasks;

public class ViewManager : MonoBehaviour
{
    public List<View> AllViews = new List<View>();

    public async Task InitializeViews()
    {
        foreach (var view in AllViews)
        {
            await view.InitializeView();
        }
    }
}
