using System;
using UnityEngine;

// This class exists to surface Sample readmes in Unity's package
// manager. The Unity Package Manager only understands samples
// if there is a .cs file in the sample folder, so this serves
// that purpose.

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    /// <summary>
    /// Content edited on the asset and read by whatever displays the readme.
    /// </summary>
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
