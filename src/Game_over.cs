/*
 * Empty MonoBehaviour component with no fields or behaviour of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_over : MonoBehaviour
{
	
}
