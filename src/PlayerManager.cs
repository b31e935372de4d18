using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    //how many generators the player has destroyed
    public int generators;
}
