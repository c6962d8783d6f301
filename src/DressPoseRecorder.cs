using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps recorded poses of an animated object: for each pose, the local position, rotation and
/// scale of the transforms that its animations move. Apply puts a pose back, so an animation
/// starts from the same place however the previous one ended.
/// </summary>
public class DressPoseRecorder : MonoBehaviour
{
	/// <summary>
	/// One transform's state in a pose.
	/// </summary>
	[System.Serializable]
	public class TransformPose
	{
		public Transform target;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale;
	}

	/// <summary>
	/// One recorded pose.
	/// </summary>
	[System.Serializable]
	public class Pose
	{
		public List<TransformPose> transforms = new List<TransformPose>();
	}

	/// <summary>
	/// The recorded poses, filled on the prefab; Apply(n) uses poses[n].
	/// </summary>
	public List<Pose> poses = new List<Pose>();

	/// <summary>
	/// Puts every recorded transform of the pose back; a pose that was not recorded changes
	/// nothing.
	/// </summary>
	public void Apply(int pose)
	{
		if (poses == null || pose < 0 || pose >= poses.Count || poses[pose] == null)
			return;
		foreach (TransformPose tp in poses[pose].transforms)
		{
			if (tp.target == null)
				continue;
			tp.target.localPosition = tp.localPosition;
			tp.target.localRotation = tp.localRotation;
			tp.target.localScale = tp.localScale;
		}
	}
}
