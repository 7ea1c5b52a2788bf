using UnityEngine;

public class ClothEquipmentizer : MonoBehaviour
{

	public GameObject target;

	/// <summary>
	/// Rebinds this mesh's bones to the target's bones with the same names.
	/// </summary>
	void Start()
	{
		//ターゲットオブジェクトの SkinnedMeshRenderer コンポーネントを取得
		var tsmr = target.GetComponent<SkinnedMeshRenderer>();
		//ターゲットオブジェクトのボーンの名称とボーンの Transform を要素に格納した辞書型のコンテナ
		var dict = new System.Collections.Generic.Dictionary<string, Transform>();
		//ターゲットオブジェクトの各ボーンの名称を辞書型に格納
		foreach(var t in tsmr.bones){
			 // With duplicate bone names, the last one wins.
			 dict[t.name] = t;
		}

		//この SkinnedMeshRenderer コンポーネントを取得
		var smr = GetComponent<SkinnedMeshRenderer>();
		//この SkinnedMeshRenderer コンポーネントのボーンの配列
		var bones = smr.bones;
		for(var i=0; i<bones.Length; ++i){
			var name = bones[i].name;
			Transform bone;
			//同名のボーンがない場合は debug break
			if( !dict.TryGetValue(name, out bone) ) {
				Debug.LogError("failed to get bone: "+ name);
				Debug.Break();
			} else {
				bones[i] = bone;
			}
		}
		//この SkinnedMeshRenderer コンポーネントのボーンの配列を更新
		smr.bones = bones;
	}

	void Update()
	{
	}
}
