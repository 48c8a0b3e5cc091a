/*
 * Pairs a cutscene's name with its numeric id in one mutable record.
 */
using UnityEngine;

public class CutsceneInfo {
	
	public string Name;
	public int Id;
	
    public CutsceneInfo(string name, int id) {
		Name = name;
		Id = id;
	}

}
