/*
 * Arranges a fixed set of tk2d role animators in a UIGrid. AddRoleAni queues roles, and DisPos
 * activates and reparents them into the grid, plays their "Move_LEFT" clip, moves the grid to the
 * posConstArray slot for the queue size and re-lays it out. InitData moves grid children back
 * under roleGameOB, clears the queue and hides every role. InitDataLevel does the same but leaves
 * the grid children in place. The AddRole... methods show and animate one role directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIMultiImageView : MonoBehaviour {

	public GameObject roleGameOB;
	public Transform[] posConstArray;
	public UIGrid gridManagerTool;
	public tk2dSpriteAnimator[] roleConstArray;
	public List<tk2dSpriteAnimator> roleDynamicArray = new List<tk2dSpriteAnimator>();


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitData(){
		// ToList copies the children first, so reparenting them does not change the sequence being
		// walked.
		foreach(Transform gridChild in gridManagerTool.transform.Cast<Transform>().ToList()){
			gridChild.parent = roleGameOB.transform;
		}
		// Clears the queue and hides every role, so a new selection starts empty.
		roleDynamicArray.Clear();
		for(int i = 0;i < roleConstArray.Length;i++){
			roleConstArray[i].gameObject.SetActive(false);
		}
	}

	public void InitDataLevel(){

		roleDynamicArray.Clear();
		for(int i = 0;i < roleConstArray.Length;i++){
			roleConstArray[i].gameObject.SetActive(false);
		}
	}
	public void DisplayRoleNum(int value){
		InitDataLevel();
		// Walks posConstArray but indexes roleConstArray, so roleConstArray must be at least as
		// long.
		for (int i = 0; i < posConstArray.Length; i++) {
			roleConstArray[i].gameObject.SetActive(false);
		}
		if(value <= 0){
			return;
		}
		// The slot is value - 1: showing 3 roles uses posConstArray[2]. A value above the slot
		// count throws.
		gridManagerTool.transform.position = posConstArray[value - 1].position;
	}

	public void InitDisplayRoleNum(int value){
		InitData();
		// This repeats the hiding InitData already did, using the same length rule as
		// DisplayRoleNum.
		for (int i = 0; i < posConstArray.Length; i++) {
			roleConstArray[i].gameObject.SetActive(false);
		}
	}
	public void AddRoleAni(int roleID){
		// There is no duplicate check, so the same role can be queued twice.
		roleDynamicArray.Add (roleConstArray[roleID]);
	}
	public void DisPos(){
		for(int i = 0;i < roleDynamicArray.Count;i++){
			roleDynamicArray[i].gameObject.SetActive(true);
			roleDynamicArray[i].transform.parent = gridManagerTool.transform;
			// Looks up the animator again on that role's own object before playing the clip.
			tk2dSpriteAnimator m_AniRole = roleDynamicArray[i].GetComponent<tk2dSpriteAnimator>();
			m_AniRole.Play("Move_LEFT");
		}
		if(roleDynamicArray.Count > 0){
			// Example: with 2 queued roles the grid moves to posConstArray[1] before Reposition
			// lays them out.
			gridManagerTool.transform.position = posConstArray [roleDynamicArray.Count - 1].position;
		}
		gridManagerTool.Reposition ();
	}
	public void AddRoleAnimation(int roleID){
		// Shows one role with its "Move_RIGHT" clip; Reposition re-lays the grid, which only
		// affects roles parented under it.
		roleConstArray[roleID].gameObject.SetActive(true);
		tk2dSpriteAnimator m_AniRole = roleConstArray[roleID].GetComponent<tk2dSpriteAnimator>();
		m_AniRole.Play("Move_RIGHT");
		gridManagerTool.Reposition ();
	}
	
	public void AddRoleMoveLeft(int roleID){
		// Same as AddRoleAnimation, but plays the "Move_LEFT" clip.
		roleConstArray[roleID].gameObject.SetActive(true);
		tk2dSpriteAnimator m_AniRole = roleConstArray[roleID].GetComponent<tk2dSpriteAnimator>();
		m_AniRole.Play("Move_LEFT");
		gridManagerTool.Reposition ();
	}
}
