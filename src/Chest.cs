using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weights sum to 1.0, so a chest always drops one of the three items.
/// </summary>
public class Chest : Container
{
    // Start is called before the first frame update
    void Start()
    {
        itemDropList.Add(new KeyValuePair<int, float>(2, 0.3f)); // small pill
        itemDropList.Add(new KeyValuePair<int, float>(3, 0.4f)); // big pill
        itemDropList.Add(new KeyValuePair<int, float>(4, 0.3f)); // book
        base.Start(); // base class must be called lastly as the randomizer needs the itemDropList to work.
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
}
