/*
 * Declares an empty BowlArea component with no fields or methods.
 */
using UnityEngine;

public class BowlArea : MonoBehaviour {
}
