/*
 * Holds references to a store shelf and to the panel that its item icons are parented to.
 */
using UnityEngine;

public class StoreShelfController : MonoBehaviour
{
    public GameObject shelf;
    public GameObject iconsPanel;
}
