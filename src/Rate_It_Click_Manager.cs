/*
 * Handlers for a rating prompt's rate and cancel clicks.
 */
using UnityEngine;

	public class Rate_It_Click_Manager : MonoBehaviour
	{

		void Rate_It_Clicked ()
		{
		}
		void Cancel_Clicked ()
		{
		}
	}
