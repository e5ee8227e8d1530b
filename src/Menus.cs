/*
 * Declares an empty MonoBehaviour that adds no behaviour when attached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using ConsoliDLL;

public class Menus : MonoBehaviour
{
 
    
}
