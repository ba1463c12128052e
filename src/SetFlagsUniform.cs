/*
 * A single static opponent number shared by scripts and tests.
 */
using UnityEngine;
[System.Serializable]
public partial class SetFlagsUniform : MonoBehaviour
{
    public static int opponentNum;
}
