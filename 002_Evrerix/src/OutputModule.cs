/*
 * Caches the transform of the scene object named "UI Root" on Awake.
 */
using UnityEngine;

			public class OutputModule : MonoBehaviour
{
				private Transform root;
				private void Awake()
				{
					root = GameObject.Find("UI Root").transform;
				}

			}
