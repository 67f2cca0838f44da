using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drops item 0 seven times in ten and nothing otherwise.
/// </summary>
public class Barell : Container
{
    // Use this for initialization
    void Start()
    {
        itemDropList.Add(new KeyValuePair<int, float>(0, 0.7f)); // coin
        itemDropList.Add(new KeyValuePair<int, float>(99, 0.3f)); // nothing
        base.Start(); // base class must be called lastly as the randomizer needs the itemDropList to work.
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
}
