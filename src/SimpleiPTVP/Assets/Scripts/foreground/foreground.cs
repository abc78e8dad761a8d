/*
 * An empty MonoBehaviour, so attaching it adds no behaviour to its GameObject.
 */
using UnityEngine;

public class foreground : MonoBehaviour {
}
