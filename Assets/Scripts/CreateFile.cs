/*
 * Creates an empty file named LOVE in the working directory if it is absent.
 */
using UnityEngine;
using System.IO;

public class CreateFile : MonoBehaviour {

    public void FileCreateLOVE()
    {
        if (!File.Exists(@"LOVE"))
        {
            using (File.Create(@"LOVE")) { }
        }
    }
}
