using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drops a coin three times in ten, item 1 four in ten, and nothing otherwise.
/// </summary>
public class Pot : Container
{
    // Use this for initialization
    void Start()
    {
        itemDropList.Add(new KeyValuePair<int, float>(0, 0.3f)); // coin
        itemDropList.Add(new KeyValuePair<int, float>(1, 0.4f)); // small pill
        itemDropList.Add(new KeyValuePair<int, float>(99, 0.3f)); // nothing
        // The list must be filled before base.Start; the roll itself happens on break, in Update.
        base.Start(); // base class must be called lastly as the randomizer needs the itemDropList to work.
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
}
