/*
 * Stand-in for the Twitter sharing plug-in: ShareStatus prints the status it would post.
 */
using UnityEngine;

namespace UMP
{
	public class TwitterSharing : MonoBehaviour
	{
		public void ShareStatus() { Engine.Print("TwitterSharing: share status"); }
	}
}
