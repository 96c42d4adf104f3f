/*
 * On start, applies the saved bike and biker textures. The indexes are read from BikeCostume and
 * BikerCostume, and an unset key gives index 0. The same texture goes to the main, ragdoll and
 * copy renderers so they match. Each saved index must be within its texture array.
 */
using UnityEngine;

public class playerCostume : MonoBehaviour
{
	public Texture[] bikeText;
	public Texture[] bikerText;

	public Renderer bikeRend;
	public Renderer ragDollBikeRend;
	public Renderer bikeCopyRend;

	public Renderer bikerRend;
	public Renderer ragDollBikerRend;
	public Renderer bikerCopyRend;

	int bikeTextNo;
	int bikerTextNo;


	void Start()
	{
		bikerTextNo = PlayerPrefs.GetInt("BikerCostume");
		bikeTextNo = PlayerPrefs.GetInt("BikeCostume");
		bikerRend.material.mainTexture = bikerText[bikerTextNo];
		ragDollBikerRend.material.mainTexture = bikerText[bikerTextNo];
		bikerCopyRend.material.mainTexture = bikerText[bikerTextNo];

		bikeRend.material.mainTexture = bikeText[bikeTextNo];
		ragDollBikeRend.material.mainTexture = bikeText[bikeTextNo];
		bikeCopyRend.material.mainTexture = bikeText[bikeTextNo];
	}

	void Update()
	{
	
	}
}
