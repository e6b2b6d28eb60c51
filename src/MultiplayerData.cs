/*
 * Component with no members; it holds no data or behavior.
 */
using UnityEngine;

public class MultiplayerData : MonoBehaviour
{
}
