/*
 * Declares property attributes that mark serialized string fields as naming a slot, skin,
 * animation, bone or atlas region. Each of the first four carries a name prefix filter and the
 * name of another field that holds the data source. SpineBone also has two static lookups that
 * resolve a bone name, either on a renderer's live skeleton or in the skeleton data loaded from an
 * asset.
 */
using UnityEngine;
using Spine;

public class SpineSlot : PropertyAttribute {
	public string startsWith = string.Empty;
	public string dataField = string.Empty;

	/// <summary>
	/// Both arguments default to empty, so a bare attribute applies no prefix filter and names no
	/// data field.
	/// </summary>
	public SpineSlot (string startsWith = "", string dataField = "") {
		this.startsWith = startsWith;
		this.dataField = dataField;
	}
}

public class SpineSkin : PropertyAttribute {
	public string startsWith = string.Empty;
	public string dataField = string.Empty;

	public SpineSkin (string startsWith = "", string dataField = "") {
		this.startsWith = startsWith;
		this.dataField = dataField;
	}
}

public class SpineAnimation : PropertyAttribute {
	public string startsWith = string.Empty;
	public string dataField = string.Empty;

	public SpineAnimation (string startsWith = "", string dataField = "") {
		this.startsWith = startsWith;
		this.dataField = dataField;
	}
}

public class SpineBone : PropertyAttribute {
	public string startsWith = string.Empty;
	public string dataField = string.Empty;

	public SpineBone (string startsWith = "", string dataField = "") {
		this.startsWith = startsWith;
		this.dataField = dataField;
	}

	public static Bone GetBone (string boneName, SkeletonRenderer renderer) {
		// Gives null instead of failing when the renderer has not built its skeleton yet.
		if (renderer.skeleton == null) return null;
		return renderer.skeleton.FindBone(boneName);
	}

	public static BoneData GetBoneData (string boneName, SkeletonDataAsset skeletonDataAsset) {
		SkeletonData data = skeletonDataAsset.GetSkeletonData(true);
		return data.FindBone(boneName);
	}
}

public class SpineAtlasRegion : PropertyAttribute {

}
