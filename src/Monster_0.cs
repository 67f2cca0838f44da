using UnityEngine;

/// <summary>
/// Placeholder enemy with empty Start and Update, so Enemy's scoring and death checks never run for
/// it.
/// </summary>
public class Monster_0 : Enemy {
	
	// Update is called once per frame
	void Update () {
	}
    void Start()
    {
    
    }
}
