/*
 * Carries the `hasComrade` flag, which HelpComrade sets and PlayerBases reads.
 */
using UnityEngine;

public class PlayerTimeTrialScript : MonoBehaviour
{
    public bool hasComrade;
    
}
