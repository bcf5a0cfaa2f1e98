/*
 * An empty MonoBehaviour: attaching it adds no behaviour.
 */
using UnityEngine;

public class SelectionBackground : MonoBehaviour {

}
