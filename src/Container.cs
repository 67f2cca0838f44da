/*
 * Base for breakable objects that, once health is zero or below, roll a weighted drop from
 * itemDropList, play a break sound and destroy themselves. The shown subclasses fill itemDropList
 * before calling this Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Container : Entity
{
    public Item_Master item_master_;
    public List<KeyValuePair<int, float>> itemDropList = new List<KeyValuePair<int, float>>();
    public float chance;
    public int selectedElement;

    public void Start()
    {
        base.Start();
        item_master_ = GameObject.Find("Item_Master").GetComponent<Item_Master>();
    }

    public override void Update()
    {
        if (health <= 0)
        {
            dropItem();
            Sound_Master_.audioSource.PlayOneShot(Sound_Master_.breakContainer);
            Destroy(this.gameObject);

        }
    }

    /// <summary>
    /// Walks cumulative weights. With weights 0.7 and 0.3 and a roll of 0.8, steps becomes 0.7,
    /// which is not above 0.8, then 1.0, so the second key is picked. Key 99 spawns nothing.
    /// </summary>
    private void dropItem()
    {
        float roll = UnityEngine.Random.Range(0f, 1f);
        Debug.Log(roll);
        float steps = 0f;

        for (int i = 0; i < itemDropList.Count; i++)
        {
            steps += itemDropList[i].Value;


            if (roll < steps)
            {
                selectedElement = itemDropList[i].Key;
                break;
            }
        }

        if (selectedElement != 99) // if item drop <> nothing
        {
            item_master_.spawnItem(selectedElement, this.transform.position);
        }
    }
}
