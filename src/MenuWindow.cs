/*
 * Marks an object as a menu window; MenuManager shows and hides whole objects.
 */
using UnityEngine;

public class MenuWindow : MonoBehaviour
{
}
