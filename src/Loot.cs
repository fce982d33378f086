/*
 * Abstract base for pickups. Each subclass decides what happens when a collector object picks it
 * up.
 */
using UnityEngine;

public abstract class Loot : MonoBehaviour
{
    public abstract void LootCollectEvent(GameObject target);
}
