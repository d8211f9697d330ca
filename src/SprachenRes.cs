/*
 * Declares an empty plain class with no members, not a MonoBehaviour.
 */
using UnityEngine; 
using UnityEngine.Networking; 
using Mono.Data.Sqlite; 
using TMPro; 


public class SprachenRes
{
}
