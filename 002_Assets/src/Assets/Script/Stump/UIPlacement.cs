using UnityEngine;

//The placement minigame's UI holder on the minigame canvas (RoutinePlacement keeps it; the touch handling is
//PlacementListener's, reached through UIContact)
public class UIPlacement : MonoBehaviour
{
}
