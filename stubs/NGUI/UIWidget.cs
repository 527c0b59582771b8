// Stand-in for NGUI's UIWidget: an element.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}
