/*
 * Component with empty Start and Update, adding no behaviour to its object.
 */
using UnityEngine;

public class TransactionSelectedItem : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
