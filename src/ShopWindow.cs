using UnityEngine;

// The shop's window; ElementSelector keeps a reference to it for shop mode.
public class ShopWindow : MonoBehaviour
{
}
