/*
 * Tracks 41 sweet-potato mounds on the farm and counts how many have been taken. Each mound has a
 * take cutscene, a without-sack cutscene, the walk surface the hero must stand on, and a good
 * flag. Use on a mound maps the clicked collider back to a mound index, checks the hero's walker,
 * and picks a cutscene depending on whether the farm sack or potatoes are in the item UI.
 * OnBatatTaken records a take, hides that collider, advances the UI frame and queues a cutscene at
 * 9 and at 10. The count and all 41 Taken flags are saved and restored, and each entry into the
 * farm hides the mounds already dug.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.Bataty)]
public class Bataty : AdventureItem
{
	/// <summary>
	/// Number of mounds taken so far. It is saved right after the base data, compared with 9 and 10
	/// in OnBatatTaken, and read by EnterFarma against 10.
	/// </summary>
	public int IleBatatow;
	/// <summary>
	/// One entry per mound, indexed 0..40 in the same order as the scene colliders starting at
	/// FarmaConsts.Colliders.BatatyColliderStart.
	/// </summary>
	protected BatatEntity[] bataty;

	public Bataty()
		: base(Location.Farma, AdventureItemType.Bataty, ObjectType.Item, AdventureItemFlags.CanHighlight|AdventureItemFlags.DownHalfY, 21, AnimationEvents.Global.gameui.liczby, 0 )
	{
		CreateEntities();
		IleBatatow = 0;
	}

	/// <summary>
	/// Reads in exactly the order Write writes: base data, the count, then 41 Taken flags.
	/// CreateEntities must run before the loop, because it rebuilds every entry with Taken false
	/// and would wipe the loaded flags.
	/// </summary>
	public Bataty(GameBinaryReader reader)
		: base(reader)
	{
		IleBatatow = reader.ReadInt32();
		CreateEntities();
		for (int i = 0; i < 41; ++i)
		{
			bataty[i].Taken = reader.ReadBoolean();
		}
	}

	/// <summary>
	/// Zawiera indeksy batatów jadalnych.
	/// </summary>
	public static int[] DobreBataty = 
	{
		2, 4, 9, 10, 19, 21, 24, 28, 34, 40
	};

	/// <summary>
	/// Returns the array itself, so callers see and can change the live entries.
	/// </summary>
	public BatatEntity[] BatatyNaFarmie
	{
		get { return bataty; }
	}

	#region Lista batatów

	/// <summary>
	/// Wszystkie kopce
	/// </summary>
	private void CreateEntities()
	{
		// Mound i gets the cutscene ids batat_take_start+i and batat_bez_worka+i, so both ranges
		// need 41 consecutive ids in mound order. The walk surface and good flag come from the
		// static tables below; for example, mound 9 gets batat_take_start+9, Dol_2 and good =
		// true.
		bataty = new BatatEntity[41];

		// srodek_1
		bataty[ 0] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 0, FarmaConsts.Cutscenes.batat_bez_worka+ 0, GetBatatWalkSurface(0), IsTakeable(0));
		bataty[ 1] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 1, FarmaConsts.Cutscenes.batat_bez_worka+ 1, GetBatatWalkSurface(1), IsTakeable(1));
		//dol_1
		bataty[ 2] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 2, FarmaConsts.Cutscenes.batat_bez_worka+ 2, GetBatatWalkSurface(2), IsTakeable(2));
		bataty[ 3] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 3, FarmaConsts.Cutscenes.batat_bez_worka+ 3, GetBatatWalkSurface(3), IsTakeable(3));
		bataty[ 4] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 4, FarmaConsts.Cutscenes.batat_bez_worka+ 4, GetBatatWalkSurface(4), IsTakeable(4));
		bataty[ 5] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 5, FarmaConsts.Cutscenes.batat_bez_worka+ 5, GetBatatWalkSurface(5), IsTakeable(5));
		//dol_2
		bataty[ 6] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 6, FarmaConsts.Cutscenes.batat_bez_worka+ 6, GetBatatWalkSurface(6), IsTakeable(6));
		bataty[ 7] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 7, FarmaConsts.Cutscenes.batat_bez_worka+ 7, GetBatatWalkSurface(7), IsTakeable(7));
		bataty[ 8] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 8, FarmaConsts.Cutscenes.batat_bez_worka+ 8, GetBatatWalkSurface(8), IsTakeable(8));
		bataty[ 9] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+ 9, FarmaConsts.Cutscenes.batat_bez_worka+ 9, GetBatatWalkSurface(9), IsTakeable(9));
		bataty[10] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+10, FarmaConsts.Cutscenes.batat_bez_worka+10, GetBatatWalkSurface(10), IsTakeable(10));
		//dol_3
		bataty[11] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+11, FarmaConsts.Cutscenes.batat_bez_worka+11, GetBatatWalkSurface(11), IsTakeable(11));
		bataty[12] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+12, FarmaConsts.Cutscenes.batat_bez_worka+12, GetBatatWalkSurface(12), IsTakeable(12));
		bataty[13] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+13, FarmaConsts.Cutscenes.batat_bez_worka+13, GetBatatWalkSurface(13), IsTakeable(13));
		bataty[14] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+14, FarmaConsts.Cutscenes.batat_bez_worka+14, GetBatatWalkSurface(14), IsTakeable(14));
		bataty[15] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+15, FarmaConsts.Cutscenes.batat_bez_worka+15, GetBatatWalkSurface(15), IsTakeable(15));
		//dol_4
		bataty[16] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+16, FarmaConsts.Cutscenes.batat_bez_worka+16, GetBatatWalkSurface(16), IsTakeable(16));
		bataty[17] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+17, FarmaConsts.Cutscenes.batat_bez_worka+17, GetBatatWalkSurface(17), IsTakeable(17));
		bataty[18] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+18, FarmaConsts.Cutscenes.batat_bez_worka+18, GetBatatWalkSurface(18), IsTakeable(18));
		bataty[19] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+19, FarmaConsts.Cutscenes.batat_bez_worka+19, GetBatatWalkSurface(19), IsTakeable(19));
		// srodek_2
		bataty[20] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+20, FarmaConsts.Cutscenes.batat_bez_worka+20, GetBatatWalkSurface(20), IsTakeable(20));
		bataty[21] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+21, FarmaConsts.Cutscenes.batat_bez_worka+21, GetBatatWalkSurface(21), IsTakeable(21));
		bataty[22] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+22, FarmaConsts.Cutscenes.batat_bez_worka+22, GetBatatWalkSurface(22), IsTakeable(22));
		bataty[23] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+23, FarmaConsts.Cutscenes.batat_bez_worka+23, GetBatatWalkSurface(23), IsTakeable(23));
		bataty[24] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+24, FarmaConsts.Cutscenes.batat_bez_worka+24, GetBatatWalkSurface(24), IsTakeable(24));
		// gora_1
		bataty[25] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+25, FarmaConsts.Cutscenes.batat_bez_worka+25, GetBatatWalkSurface(25), IsTakeable(25));
		bataty[26] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+26, FarmaConsts.Cutscenes.batat_bez_worka+26, GetBatatWalkSurface(26), IsTakeable(26));
		bataty[27] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+27, FarmaConsts.Cutscenes.batat_bez_worka+27, GetBatatWalkSurface(27), IsTakeable(27));
		bataty[28] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+28, FarmaConsts.Cutscenes.batat_bez_worka+28, GetBatatWalkSurface(28), IsTakeable(28));
		bataty[29] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+29, FarmaConsts.Cutscenes.batat_bez_worka+29, GetBatatWalkSurface(29), IsTakeable(29));
		bataty[30] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+30, FarmaConsts.Cutscenes.batat_bez_worka+30, GetBatatWalkSurface(30), IsTakeable(30));
		bataty[31] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+31, FarmaConsts.Cutscenes.batat_bez_worka+31, GetBatatWalkSurface(31), IsTakeable(31));
		bataty[32] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+32, FarmaConsts.Cutscenes.batat_bez_worka+32, GetBatatWalkSurface(32), IsTakeable(32));
		bataty[33] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+33, FarmaConsts.Cutscenes.batat_bez_worka+33, GetBatatWalkSurface(33), IsTakeable(33));
		// gora_2
		bataty[34] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+34, FarmaConsts.Cutscenes.batat_bez_worka+34, GetBatatWalkSurface(34), IsTakeable(34));
		bataty[35] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+35, FarmaConsts.Cutscenes.batat_bez_worka+35, GetBatatWalkSurface(35), IsTakeable(35));
		bataty[36] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+36, FarmaConsts.Cutscenes.batat_bez_worka+36, GetBatatWalkSurface(36), IsTakeable(36));
		bataty[37] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+37, FarmaConsts.Cutscenes.batat_bez_worka+37, GetBatatWalkSurface(37), IsTakeable(37));
		bataty[38] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+38, FarmaConsts.Cutscenes.batat_bez_worka+38, GetBatatWalkSurface(38), IsTakeable(38));
		bataty[39] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+39, FarmaConsts.Cutscenes.batat_bez_worka+39, GetBatatWalkSurface(39), IsTakeable(39));
		bataty[40] = new BatatEntity(FarmaConsts.Cutscenes.batat_take_start+40, FarmaConsts.Cutscenes.batat_bez_worka+40, GetBatatWalkSurface(40), IsTakeable(40));
	}
	#endregion

	/// <summary>
	/// The order must mirror the reading constructor. The 41 used here, there, in CreateEntities
	/// and in InitItem must all agree.
	/// </summary>
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
		writer.Write( IleBatatow );
		for (int i = 0; i < 41; ++i)
		{
			writer.Write(bataty[i].Taken);
		}
	}

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void AvailableTransitions( StateEventArgs args )
	{
		 
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void Spawned_UseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
		
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned_Use( VerbEventArgs args )
	{
		// Array.IndexOf gives -1 when the clicked object is not one of the scene colliders, and
		// that case falls through to the refusal at the end.
		int colliderId = Array.IndexOf( ManagerScript.CurrentScene.Colliders, args.Source );
		if( colliderId >= 0 )
		{
			// Turns the scene-wide collider index into a mound index. For example, a click on
			// collider BatatyColliderStart+7 becomes mound 7, whose walk surface is Dol_2.
			colliderId -= FarmaConsts.Colliders.BatatyColliderStart;
			// pobieramy bulwę tylko kopiąc z odp. miejsca
			if( ManagerScript.CurrentScene.Walkers[ bataty[ colliderId ].WalkSurfaceId ] == ManagerScript.CurrentHero.CurrentWalker )
			{
				// Either the farm sack or potatoes already in the item UI selects the normal take
				// cutscene. With neither, the mound's without-sack cutscene plays.
				if( ManagerScript.ContainsItemUI( AdventureItemType.WorekFarma ) ||
					ManagerScript.ContainsItemUI(AdventureItemType.Bataty))
				{
					CutsceneScript.PlayCutsceneOnce( bataty[ colliderId ].CutsceneId );
				}
				else
				{
					CutsceneScript.PlayCutsceneOnce( bataty[ colliderId ].CutsceneBezWorkaId );
				}
				// Returning here skips the refusal below, which plays only for an unknown collider
				// or a hero on a different walker.
				return;
			}
		}
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	/// <summary>
	/// Records a take for mound batatId (0..40): sets its flag, increments the count and hides the
	/// collider at BatatyColliderStart + batatId.
	/// </summary>
	public void OnBatatTaken(int batatId)
	{
		bataty[batatId].Taken = true;
		IleBatatow ++;

		ManagerScript.CurrentScene.Colliders[FarmaConsts.Colliders.BatatyColliderStart + batatId].gameObject.SetActiveRecursively( false );

		// The frame shown is the count minus one, so the first take shows frame 0 and the tenth
		// shows frame 9.
		UIFrames[2] = IleBatatow - 1;
		UpdateUI();

		// Only the exact counts 9 and 10 queue a cutscene; any other count just updates the UI.
		if( IleBatatow == 9 )
		{
			CutsceneScript.QueueCutscene( FarmaConsts.Cutscenes.cut9Batatow );
		}
		else
		if( IleBatatow == 10 )
		{
			CutsceneScript.QueueCutscene( FarmaConsts.Cutscenes.cut10Batatow );
		}
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		// Reacts only to entering the location given to the base constructor, Location.Farma.
		if( location == ItemLocation )
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		if( CurrentState == AdventureState.ItemSpawned )
		{
			// Copies the 41 consecutive mound colliders so the item takes all of them as its
			// graphics objects.
			ObserverCollider[] colliders = new ObserverCollider[41];
			Array.Copy( ManagerScript.CurrentScene.Colliders, FarmaConsts.Colliders.BatatyColliderStart, colliders, 0, 41 );

			AddGraphicsObjects( colliders );
			AttachObject();

			// After attaching, the colliders of mounds already taken are switched off again, so
			// dug mounds stay hidden on a later visit or after loading.
			for( int i = 0; i < 41; ++i )
			{
				if( bataty[i].Taken )
					ManagerScript.CurrentScene.Colliders[FarmaConsts.Colliders.BatatyColliderStart + i].gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			// Outside ItemSpawned the whole item is disabled rather than hiding mounds one by one.
			EnableItem(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}

	/// <summary>
	/// Maps a mound index to the walk surface it must be dug from, using the same row groups as
	/// CreateEntities. For example, 0 and 1 give Srodek_1 and 16..19 give Dol_4; any index outside
	/// 0..40 gives -1.
	/// </summary>
	public static int GetBatatWalkSurface( int batat )
	{
		switch( batat )
		{
			case 0:
			case 1:
				return FarmaConsts.Paths.Srodek_1;
			case 2:
			case 3:
			case 4:
			case 5:
				return FarmaConsts.Paths.Dol_1;
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
				return FarmaConsts.Paths.Dol_2;
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				return FarmaConsts.Paths.Dol_3;
			case 16:
			case 17:
			case 18:
			case 19:
				return FarmaConsts.Paths.Dol_4;
			case 20:
			case 21:
			case 22:
			case 23:
			case 24:
				return FarmaConsts.Paths.Srodek_2;
			case 25:
			case 26:
			case 27:
			case 28:
			case 29:
			case 30:
			case 31:
			case 32:
			case 33:
				return FarmaConsts.Paths.Gora_1;
			case 34:
			case 35:
			case 36:
			case 37:
			case 38:
			case 39:
			case 40:
				return FarmaConsts.Paths.Gora_2;
		}
		return -1;
	}

	/// <summary>
	/// A mound is good when its index appears in DobreBataty, which lists ten ids; for example, 9
	/// gives true and 8 gives false.
	/// </summary>
	public static bool IsTakeable( int batat )
	{
		return Array.IndexOf( DobreBataty, batat ) >= 0;
	}
}

/// <summary>
/// Per-mound record built by Bataty.CreateEntities. Of its fields, only Taken is written to the
/// save.
/// </summary>
public class BatatEntity
{
	/// <summary>
	/// Id skryptu, który należy odpalić gdy bulwa zostanie wybrana.
	/// </summary>
	public int CutsceneId;
	/// <summary>
	/// Cutscene played instead of CutsceneId when neither the farm sack nor potatoes are in the
	/// item UI.
	/// </summary>
	public int CutsceneBezWorkaId;
	/// <summary>
	/// Id walkera, który należy aktywować dla tej bulwy.
	/// </summary>
	public int WalkSurfaceId;
	/// <summary>
	/// Czy bulwa została już wzięta?
	/// </summary>
	public bool Taken;
	/// <summary>
	/// Czy dobra bulwa?
	/// </summary>
	public bool Good;

	/// <summary>
	/// Taken always starts false; the loading constructor of Bataty overwrites it afterwards.
	/// </summary>
	public BatatEntity( int cutsceneId, int bezWorka, int walkSurface, bool good )
	{
		CutsceneId = cutsceneId;
		CutsceneBezWorkaId = bezWorka;
		WalkSurfaceId = walkSurface;
		Good = good;
		Taken = false;
	}
}
