/*
 * A component holding one Item, assigned from outside, with no behavior of its own.
 */
using UnityEngine;

public class ConsumeItem : MonoBehaviour
{
    public Item item;
}
