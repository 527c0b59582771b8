/*
 * Player keeps a single player's saved and session state: battle health, coins, consumable counts,
 * weapons, level stars, achievements, rankings, payment counts, tutorial progress and gift-display
 * flags. Instance builds the object on first use, loads it from UserPrefs and then requests base
 * info. LoadArchive picks a loader from the stored version number. SaveArchive writes back every
 * key that LoadArchive003 and LoadArchive002ExtendByJalbetra read, and many mutators call it
 * themselves. OnDemage turns health loss into sounds and UI effects, and the main-menu methods
 * choose which gift offer to show from unlocked weapons and level progress.
 */
using UnityEngine;
using UVs.Enums;
using System;
using System.Collections.Generic;
using DatabaseExporter;
using AutoGenerator;
using BuffGenerator;
	
public class Player
{
	/// <summary>
	/// Private, so the only instance is the one created by Instance.
	/// </summary>
	private Player(){
		Hp = 0f;
		mCoin = 0;
		Aoe = 0;
		Lifes = 0;
		DeviceId = String.Empty;
	}
	protected static Player _inst = null;
	/// <summary>
	/// _inst is assigned before LoadArchive runs, so any code reached during loading that reads
	/// Player.Instance gets this same object instead of building another one.
	/// </summary>
	public static Player Instance{
		get{
			if(_inst == null){
				_inst = new Player();
				_inst.LoadArchive();
				LocalApi.Instance.getBaseInfo();
			}
			return _inst;
		}
	}

	/// <summary>
	/// Shared level-1 LGod record that GetEquipedWeapon returns while trial mode is on, whether or
	/// not the player has unlocked LGod.
	/// </summary>
	public static readonly WeaponArchiveData TrialWeapon = new WeaponArchiveData{
		ID = WeaponID.LGod,
		SpeedLevel = 1,
		DamageLevel= 1,
		RangeLevel = 1
	};
	private bool isTrialWeapons = false;
	public bool IsTrialWeapons
	{
		get
		{
			return this.isTrialWeapons;
		}
	}
	public EncryptData<float> Hp;
	protected EncryptData<int> mCoin;
	/// <summary>
	/// Every assignment, including the one made while loading, tells the current UI manager (if
	/// any) to refresh its coin display; compound forms such as Coin -= x go through this setter
	/// too.
	/// </summary>
	public int Coin
	{
		get{
			return mCoin;
		}
		set{
			mCoin = value;

			UIManagerBase cur = UIManagerBase.CurrentInstance;
			if(cur != null){
				cur.OnCoinAmountChanged();
			}
		}
	}
	public EncryptData<int> AutoAim;
	public EncryptData<int> Aoe;
	public EncryptData<int> Lifes;
	
	public RankArchive SelfRank;
	public List<RankArchive> RankList = new List<RankArchive>();
	
	public string DeviceId;
	
	/// <summary>
	/// Descending fractions of SceneLoader.PlayerInitHp; idx points at the next threshold not yet
	/// crossed and only moves forward until SetIndexOfRoleThr resets it.
	/// </summary>
	private readonly float[] RoleThreshold = new []{0.90f, 0.80f, 0.75f, 0.70f, 0.65f, 0.60f, 0.57f, 0.54f, 0.50f, 0.45f,
	0.40f, 0.37f, 0.34f, 0.30f, 0.27f, 0.24f, 0.20f, 0.17f, 0.14f, 0.10f, 0.08f, 0.06f, 0.04f, 0.02f};
	private int idx = 0;
	/// <summary>
	/// Set when the loop in OnDemage crosses at least one threshold on the current hit, and cleared
	/// right after it is read.
	/// </summary>
	private bool isEnterWhile = false;
	public void SetIndexOfRoleThr(){
		idx = 0;
	}
	
	public List<AchieveSaveData> Achievements = new List<AchieveSaveData>();
	/// <summary>
	/// Reads Achievements by the enum's integer value, so it assumes the list is sorted by type
	/// with one entry per type starting at zero, which AddAchieveNotExist arranges for the types in
	/// AchieveDataRecords.
	/// </summary>
	public AchieveSaveData this[AchieveType idx]
	{
		get
		{
			return Achievements[(int)idx];
		}
	}
	
	protected float HpBloodTimer;
	public int OpenWeaponViewCount;
	

	public void OnDemage(float demage)
	{
		// An active Immune buff cancels the whole hit: no health loss, sound or UI update.
		if(BuffController.Instance.CurrentBuff != null && BuffController.Instance.CurrentBuff.Type == BuffType.Immune)
			return;
		this.Hp = this.Hp - demage;
		// Advances past every threshold crossed in one hit, e.g. going from 100% to 72% of
		// PlayerInitHp moves idx from 0 to 3 but plays only one sound.
		while(idx < RoleThreshold.Length && Hp / SceneLoader.PlayerInitHp < RoleThreshold[idx]){
			this.isEnterWhile = true;
			idx++;
		}
		if(isEnterWhile){
			isEnterWhile = false;
			// A hurt clip starts only if neither clip is already playing; the integer Range(0, 2)
			// returns 0 or 1, giving each clip an even chance.
			if(!AudioManager.Instance.IsPlaying("player_hurt_04_a") && !AudioManager.Instance.IsPlaying("player_hurt_04_b")){
				if(UnityEngine.Random.Range(0, 2) == 0){
					AudioManager.Instance.PlayClip("player_hurt_04_a");
				}
				else{
					AudioManager.Instance.PlayClip("player_hurt_04_b");
				}
			}
			
		}
		UIBattleManager.Instance.SetPlayerHp(this.Hp);
		
		// On the tutorial level health never stays below 81% of PlayerInitHp, so the player cannot
		// die there; with PlayerInitHp 100, a hit leaving 70 is raised back to 81.
		if(NewbieTutorialManager.Instance.NeedLoadTutorialLevel && this.Hp <= SceneLoader.PlayerInitHp*0.81f){
			this.Hp = SceneLoader.PlayerInitHp*0.81f;
		}
		
		// isMissionFailed makes the save and the failure view happen once, even if more hits land
		// after health reaches zero.
		if(this.Hp <= 0f && UIBattleManager.Instance.isMissionFailed == false)
		{
			UIBattleManager.Instance.isMissionFailed = true;
			this.SaveArchive();
			ViewMissionFailed win = UIBattleManager.Instance.GetView(ViewType.MissionFailed) as ViewMissionFailed;
			win.Show();
		}
		
		ScreenBloodEffect.Instance.showBloodEffect();
		
		// Checked on every hit, so the low-health effect is requested again each time health is at
		// or below 30%.
		if(this.Hp/SceneLoader.PlayerInitHp <= 0.3f){
			UIBattleManager.Instance.BeginBloodEffect();
		}
	}

	
	/// <summary>
	/// Resetting idx lets the hurt-threshold sounds fire again during the next battle.
	/// </summary>
	public void ResetHp(){
		this.Hp = SceneLoader.PlayerInitHp;
		this.SetIndexOfRoleThr();
	}

	protected List<LevelArchiveData> LevelStartsArchives = new List<LevelArchiveData>();
	
	/// <summary>
	/// Gets the level stars.
	/// </summary>
	/// <returns>
	/// The level stars.
	/// </returns>
	/// <param name='level'>
	/// Level. [1, n]
	/// </param>
	public int GetLevelStars(int level)
	{
		// Levels with no record count as zero stars.
		LevelArchiveData FindData = LevelStartsArchives.Find(tmp=> tmp.Level == level);
		if(FindData != null)
			return FindData.Stars;
		return 0;
	}
	
	public bool IsGetMoreStars = false;
	/// <summary>
	/// Sets the level stars.
	/// </summary>
	/// <param name='level'>
	/// Level. [1, n]
	/// </param>
	/// <param name='stars'>
	/// Stars. [1, 3]
	/// </param>
	/// <returns>
	/// True, if new level add^
	/// </returns>
	public bool SetLevelStars(int level, int stars)
	{
		// Stars only ever rise. With level 1 at 3 and level 2 at 2, setting level 2 to 1 changes
		// nothing and returns false; setting level 3 to 2 adds a record, returns true, and
		// regenerates fake ranks.
		IsGetMoreStars = false;
		bool isAdd = false;
		LevelArchiveData FindData = LevelStartsArchives.Find(tmp=> tmp.Level == level);
		if(FindData != null)
		{
			if(FindData.Stars < stars)
			{
				FindData.Stars = stars;
				FakeRankAgorithm.Instance.GenerateAllFakeRankData(ref SelfRank, ref RankList);
				IsGetMoreStars = true;
			}
		}
		else
		{
			isAdd = true;
			LevelStartsArchives.Add(new LevelArchiveData{
				Level = level,
				Stars = stars
			});
			IsGetMoreStars = true;
			FakeRankAgorithm.Instance.GenerateAllFakeRankData(ref SelfRank, ref RankList);
		}
		
		// The LevelStars achievement is rebuilt from the whole archive on every call, so after the
		// example above its count is 3 + 2 + 2 = 7.
		AchieveSaveData achi = this[AchieveType.LevelStars];
		achi.AchieveCount = 0;
		
		foreach(LevelArchiveData tmp in LevelStartsArchives)
		{
			achi.AchieveCount += tmp.Stars;
		}
		
		return isAdd;
	}
	public List<WeaponArchiveData> WeaponList = new List<WeaponArchiveData>();

	public TreasureBoxData TreasureBoxArchive = new TreasureBoxData();
	/// <summary>
	/// 除B枪外 是否已经解锁新枪
	/// </summary>
	public bool IsOwnExceptBWeapon()
{
		// The loop starts at index 1, so whatever weapon sits first in WeaponList is never
		// counted.
		for(int i=1; i<WeaponList.Count; ++i)
		{
			if(WeaponList[i].Unlocked)
				return true;
		}
		return false;
	}
	public static int GetMaxLevelCountByChapter(){
		return DataBaseManager.Instance.SceneCfgDataRecords.Count;
	}
	public bool IsLevelLocked(int level)
	{
		// Levels 0 and 1 are always open; level n opens once level n - 1 has at least one star, so
		// IsLevelLocked(10) stays true until level 9 is starred.
		if(level == 0) return false;
		if(level == 1)
			return false;
		return GetLevelStars(level - 1) <= 0;
	}
	
	
	public WeaponID LastEquipedWeapon;
	/// <summary>
	/// Gets the equiped weapon data.
	/// </summary>
	/// <returns>
	/// The equiped weapon data.
	/// </returns>
	public WeaponArchiveData GetEquipedWeapon(){
		// Trial mode overrides the saved choice; otherwise the result is null when
		// LastEquipedWeapon has no entry in WeaponList.
		if(this.isTrialWeapons){
			return TrialWeapon;
		}
		return GetWeaponData(LastEquipedWeapon);
	}
	
	public WeaponArchiveData GetWeaponData(WeaponID id)
	{
		for(int i=0; i<WeaponList.Count; ++i)
		{
			if(WeaponList[i].ID == id)
			{
				return WeaponList[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Adds a zero-count entry for each achievement type in the database that the list lacks, keeps
	/// the loaded entries, then sorts by type so the AchieveType indexer lines up.
	/// </summary>
	private void AddAchieveNotExist()
	{
		foreach(AchieveData achieve in DataBaseManager.Instance.AchieveDataRecords)
		{
			if(Achievements.FindIndex(tmp=> tmp.Type == achieve.Type) < 0)
				Achievements.Add(new AchieveSaveData{
					Type = achieve.Type,
					AchieveCount = 0
				});
		}
		
		Achievements.Sort(SortByAchieveType);
	}
	
	private int SortByAchieveType(AchieveSaveData x, AchieveSaveData y){
		return x.Type.CompareTo(y.Type);
	}
	
	public bool IsAchievementUncheck
	{
		get{
			foreach(AchieveSaveData data in Achievements){
				if(data.IsExitUncheckedAchievement()){
					return true;
				}
			}
			return false;
		}
	}

	public void SetAllAchievementChecked(){
		foreach(AchieveSaveData data in Achievements)
			data.SetAchievementChecked();
		Player.Instance.SaveArchive();
	}
	
	public int GetUnclamAchieveCount()
	{
		int count = 0;
			
		foreach(AchieveSaveData data in Achievements)
		{
			count += data.GetUnclamAchieveCount();
		}
		
		return count;
	}
	
	public bool IsFirst10LevelUnlock()
	{
		return !IsLevelLocked(10);
	}
	
	
	public bool IsFirst5LevelUnlock()
	{
		return !IsLevelLocked(5);
	}
	
	public void BuyWeaponFreeGift()
	{
		WeaponArchiveData FreeWeapon = GetWeaponData(WeaponID.RB);
		FreeWeapon.UnlockWeapon();
	}
	
	public void BuyGodLaserWeaponGift()
	{
		WeaponArchiveData FreeWeapon = GetWeaponData(WeaponID.LGod);
		FreeWeapon.UnlockWeapon();
	}
	
	/// <summary>
	/// id 初始值为 String.Empty
	/// </summary>
	public void OnGetDeviceIdCallback(string id){
		// The first id received is stored and saved; a different id later wipes the archive
		// through ResetAllArchive, which does not save by itself; the same id changes nothing.
		if(String.IsNullOrEmpty(this.DeviceId)){
			this.DeviceId = id;
			this.SaveArchive();
		}
		else if(!this.DeviceId.Equals(id)){
			this.DeviceId = id;
			this.ResetAllArchive();
		}
	}

	
	public bool IsWeaponUnlock(WeaponID id)
	{
		WeaponArchiveData data = GetWeaponData(id);
		return data != null && data.Unlocked;
	}
	
	public int GetMaxLevelUnlock()
	{
		int maxLevel = Player.GetMaxLevelCountByChapter();
		// Returns the first level with no stars: with levels 1 to 4 starred it returns 5, and with
		// every level starred it returns the level count.
		for(int i=1; i<=maxLevel; ++i)
		{
			if(GetLevelStars(i) <= 0)
				return i;
		}
		
		return maxLevel;
	}
	
	public void SetTrialWeapons(bool trial){
		this.isTrialWeapons = trial;
	}

	public List<PaymentHistory> PaymentHistories = new List<PaymentHistory>();
	/// <summary>
	/// Reading an unknown charge type gives 0; writing ignores negative values, updates an existing
	/// record or appends a new one.
	/// </summary>
	public int this[MsgMoney.ChargeType type]{
		get{
			PaymentHistory p = PaymentHistories.Find(tmp => tmp.Type == type);
			if(p != null){
				return p.Times;
			}
			return 0;
		}

		set{
			if(value < 0)
				return;
			PaymentHistory history = PaymentHistories.Find(tmp => tmp.Type == type);
			if(history != null){
				history.Times = value;
			}else{
				PaymentHistories.Add(new PaymentHistory{ Times = value,
					Type = type
				});
			}
		}
	}
	
	public bool IsVip()
	{
		return this[MsgMoney.ChargeType.BuyVip] > 0;
	}
	
	public void SaveArchive()
	{
		// Version 3 is the value that makes LoadArchive take the LoadArchive003 branch.
		UserPrefs.SetInt("Version", 3);
		UserPrefs.SetString("DeviceId", this.DeviceId);
		UserPrefs.SetString("WeaponList", SerializeAble.SerializeArray(WeaponList.ToArray()));
		
		UserPrefs.SetString("LastEquipedWeapon", this.LastEquipedWeapon.ToString());
		
		UserPrefs.SetString("LevelStars", SerializeAble.SerializeArray(LevelStartsArchives.ToArray()));
		
		SaveArchiveExtendByJalbetra();
		
		UserPrefs.SetInt("Coin", this.Coin);
		UserPrefs.SetInt("AutoAim", this.AutoAim);
		UserPrefs.SetInt("Aoe", this.Aoe);
		UserPrefs.SetString("TreasureBoxArchive", this.TreasureBoxArchive.Serialize());

		UserPrefs.SetString("AchieveSaveData", SerializeAble.SerializeArray(Achievements.ToArray()));
				
		
		UserPrefs.SetString("RankList", SerializeAble.SerializeArray(RankList.ToArray()));
		UserPrefs.SetString("SelfRank", SelfRank.Serialize());
		UserPrefs.SetString("PaymentHistories", SerializeAble.SerializeArray(PaymentHistories.ToArray()));
		
		// The SetInt and SetString calls above are followed by this call, which writes them all
		// out together.
		UserPrefs.SaveUserDatas();
		
		
	}
	
	public void  LoadArchive()
	{
		UserPrefs.LoadUserDatas();
		// A missing version defaults to 3, so a fresh install goes through LoadArchive003 and gets
		// every default there; any version other than 1, 2 or 3 quits the application.
		int version = UserPrefs.GetInt("Version", 3);
		if(version == 1 || version == 2){
			CompatibleWith001(version);
		}
		else if(version == 3){
			LoadArchive003(version);
		}
		else{
			Application.Quit();
		}
		
	}
	/// <summary>
	/// 兼容001 save.
	/// </summary>
	public void CompatibleWith001(int version){
		
		// Data saved as version 1 or 2 is discarded and replaced with new-player defaults; nothing
		// is saved until a later SaveArchive call.
		ResetAllArchive();
		return;
	}
	
	
	/// <summary>
	/// Only the lists are emptied; coins, counts, ranks, flags and DeviceId keep their values.
	/// </summary>
	public void ClearAllArchive()
	{
		LevelStartsArchives.Clear();
		WeaponList.Clear();
		Achievements.Clear();
		RankList.Clear();
		ClearAllArchiveExtendByJalbetra();
		PaymentHistories.Clear();
	}
	
	/// <summary>
	/// The order matters: the weapon list must be filled from the database before BuyWeaponFreeGift
	/// looks up RB to unlock it. A new player gets 150 coins, 2 AutoAim, 3 Aoe and RB equipped.
	/// </summary>
	public void ResetAllArchive()
	{
		ClearAllArchive();
		AddAchieveNotExist();
		SetAllWeaponList();
		BuyWeaponFreeGift();
		ResetAllArchiveExtendByJalbetra();
		
		this.Coin = 150;
		this.AutoAim = 2;
		this.Aoe = 3;
		this.LastEquipedWeapon = WeaponID.RB;
		
		TreasureBoxArchive = new TreasureBoxData();
		
		SelfRank = new RankArchive();
		FakeRankAgorithm.Instance.GenerateAllFakeRankData(ref SelfRank, ref RankList);
		
	}
	
	
	public void LoadArchive003(int version)
	{
		// Clearing first keeps the AddRange calls below from duplicating entries if the archive is
		// loaded again.
		ClearAllArchive();
		
		this.DeviceId = UserPrefs.GetString("DeviceId", String.Empty);
		
		string Weapons = UserPrefs.GetString("WeaponList", String.Empty);
		if(!String.IsNullOrEmpty(Weapons)){
			WeaponList.AddRange(SerializeAble.UnserializeArray<WeaponArchiveData>(Weapons, version));
		} else {
			// With no saved weapons, the list is rebuilt from the database with every stat at
			// level 1.
			this.SetAllWeaponList();
		}
		
		string lvArchiveStr = UserPrefs.GetString("LevelStars", String.Empty);
		if(!String.IsNullOrEmpty(lvArchiveStr)){
			LevelStartsArchives.AddRange(SerializeAble.UnserializeArray<LevelArchiveData>(lvArchiveStr, version));
		}
		
		// Enum.Parse throws if the stored name is not a WeaponID member; a missing key falls back
		// to RB.
		LastEquipedWeapon = (WeaponID)Enum.Parse(typeof(WeaponID), UserPrefs.GetString("LastEquipedWeapon", "RB"));
		
		LoadArchive002ExtendByJalbetra(version);
		
		Coin = UserPrefs.GetInt("Coin", 150);
		AutoAim = UserPrefs.GetInt("AutoAim", 2);
		Aoe = UserPrefs.GetInt("Aoe", 3);
		
		string Treasure = UserPrefs.GetString("TreasureBoxArchive", String.Empty);
		if(!String.IsNullOrEmpty(Treasure)){
			TreasureBoxArchive = SerializeAble.Unserilize<TreasureBoxData>(Treasure, version);
		}
		
		string achievedata =  UserPrefs.GetString("AchieveSaveData", String.Empty);
		if(!String.IsNullOrEmpty(achievedata)){
			Achievements.AddRange(SerializeAble.UnserializeArray<AchieveSaveData>(achievedata, version));
		}
		// Adds achievement types that are in the database but not in the save, and restores type
		// order for the indexer.
		AddAchieveNotExist();
		
		string rankdata = UserPrefs.GetString("RankList", String.Empty);
		if(!String.IsNullOrEmpty(rankdata)){
			RankList.AddRange(SerializeAble.UnserializeArray<RankArchive>(rankdata, version));
		}
		
		string selfrankdata = UserPrefs.GetString("SelfRank", String.Empty);
		if(!String.IsNullOrEmpty(selfrankdata)){
			SelfRank = SerializeAble.Unserilize<RankArchive>(selfrankdata, version);
		}
		else{
			SelfRank = null;
		}
		
		// If either the player's own rank or the rank list is missing, both are regenerated
		// together.
		if(SelfRank == null || RankList.Count == 0){
			SelfRank = new RankArchive();
			FakeRankAgorithm.Instance.GenerateAllFakeRankData(ref SelfRank, ref RankList);
		}

		string paymentDatas = UserPrefs.GetString("PaymentHistories", string.Empty);
		if(!string.IsNullOrEmpty(paymentDatas)){
			this.PaymentHistories.AddRange(SerializeAble.UnserializeArray<PaymentHistory>(paymentDatas, version));
		}
		
		// Unlocks RB on every load, so the free weapon stays unlocked whatever was saved.
		BuyWeaponFreeGift();
		
	}
	
	/// <summary>
	/// One record per database weapon, in database order, with range, damage and speed all at level
	/// 1.
	/// </summary>
	private void SetAllWeaponList(){
		foreach(WeaponData data in DataBaseManager.Instance.WeaponDataRecords){
			WeaponList.Add(new WeaponArchiveData {
				ID = data.ID,
				RangeLevel = 1,
				DamageLevel = 1,
				SpeedLevel = 1
			});
		}
	}
	
	/// <summary>
	/// Comparison usable with List.Sort that orders weapon records by their WeaponID value.
	/// </summary>
	public static int SortByWeaponId(WeaponArchiveData left, WeaponArchiveData right)
	{
		return left.ID.CompareTo(right.ID);
	}
	
	public int GetAllStarCount()
	{
		int starNum = 0;
		foreach(LevelArchiveData levelArchiveData in this.LevelStartsArchives){
			starNum += levelArchiveData.Stars;
		}
		return starNum;
	}
	
	// 新手引导
	public List<TutorialArchiveData> TutorialArchiveDatas = new List<TutorialArchiveData>();
	
	/// <summary>
	/// Creates the event's record if needed, only moves its node forward, and saves each time.
	/// </summary>
	public void updateTutorialData(int eventID, int nodeID){
		TutorialArchiveData archiveData = TutorialArchiveDatas.Find(
			delegate(TutorialArchiveData tempData) {
				return tempData.TutorialFinishEventID == eventID;
			}
		);
		if(archiveData == null){
			archiveData = new TutorialArchiveData();
			archiveData.TutorialFinishEventID = eventID;
			TutorialArchiveDatas.Add(archiveData);
		}
		
		if(archiveData.TutorialFinishNodeID<nodeID){
			archiveData.TutorialFinishNodeID = nodeID;
		}
		
		this.SaveArchive();
	}
	
	public bool tutorialNodeIsFinish(int eventID, int nodeID){
	
		// An event or node id of 0 counts as finished. If event 2 has reached node 3, node 2 is
		// finished and node 4 is not.
		if(eventID == 0 || nodeID == 0){
			return true;
		}
		
		TutorialArchiveData archiveData = TutorialArchiveDatas.Find(
			delegate(TutorialArchiveData tempData) {
				return tempData.TutorialFinishEventID == eventID;
			}
		);
		
		if(archiveData == null){
			return false;
		}
		
		return nodeID<=archiveData.TutorialFinishNodeID;
	}
	
	/// <summary>
	/// Keeps, in database order, each tutorial step whose node is beyond the saved progress for its
	/// event, including every step of events with no record.
	/// </summary>
	public List<TutorialData> InitTutorialDatas(){
		List<TutorialData> allTutorialDatas = new List<TutorialData>();
		
		List<TutorialData> dbRecords = DataBaseManager.Instance.TutorialDataRecords;
		int cnt = dbRecords.Count;
		for(int i=0; i<cnt; i++){
			
			TutorialData temTutorialData = dbRecords[i];
			
			TutorialArchiveData temArchiveData = TutorialArchiveDatas.Find(
			delegate(TutorialArchiveData tempData) {
				return tempData.TutorialFinishEventID == temTutorialData.EventID;
			});
			
			if(temArchiveData == null){
				allTutorialDatas.Add(temTutorialData);
			}else if(temArchiveData.TutorialFinishNodeID < temTutorialData.NodeID){
				allTutorialDatas.Add(temTutorialData);
			}
		}
		
		return allTutorialDatas;
	}
	
	public bool needShowVIPAtMainMenu = true;
	/// <summary>
	/// needShowVIPAtMainMenu is not saved, so this returns true at most once per run and never for
	/// a VIP.
	/// </summary>
	public bool needAutoShowVIP(){
		if (this.IsVip())
			needShowVIPAtMainMenu = false;
		if (needShowVIPAtMainMenu == true) {
			needShowVIPAtMainMenu = false;
			return true;
		}
		return false;
	}
	
	public bool showNewbieGift = false;
	// 高级引导大礼包
	public void showNewbieGiftFinish(){
		// The flag is set and saved only once; later calls do nothing.
		if(!showNewbieGift){
			showNewbieGift = true;
			this.SaveArchive();
		}
	}
	
	private bool firstEnterMainMenu = true;
	/// <summary>
	/// The first call clears and saves firstEnterMainMenu. showWeaponGiftCount cycles 3, 2, 1 and
	/// then wraps from 0 back to 3.
	/// </summary>
	public void enterMainMenu()
	{
		if (this.firstEnterMainMenu)
		{
			this.firstEnterMainMenu = false;
			this.SaveArchive();
		}
		if (--this.showWeaponGiftCount == 0)
			this.showWeaponGiftCount = 3;
	}
	public bool needShowTrailDialog = false;
	public GiftType needShowGiftType = GiftType.None;
	public int showWeaponGiftCount = 3;
	public bool isShowSelectLevel = true;
	/// <summary>
	/// Offers nothing once FinalGod is unlocked; before level 10 opens it offers GodWeapon if LGod
	/// is owned and SWeapon otherwise; from level 10 on it offers GodWeapon.
	/// </summary>
	public GiftType needShowWeaponGift()
	{
		if (this.IsWeaponUnlock(WeaponID.FinalGod))
		{
			return GiftType.None;
		}
		if (this.IsLevelLocked(10))
		{
			if (IsWeaponUnlock(WeaponID.LGod))
			{
				return GiftType.GodWeapon;
			}
			else
			{
				return GiftType.SWeapon;
			}
		}
		return GiftType.GodWeapon;
	}
	
	public bool needExperienceSWeapon() // 主界面 第一次会返回true
	{
		// True only while firstEnterMainMenu is still set (until the first enterMainMenu call
		// saves it as false) and LGod is locked.
		return this.firstEnterMainMenu && !this.IsWeaponUnlock(WeaponID.LGod);
	}
	
	private float prevCheckShowGiftTimeStamp = -1f;
	/// <summary>
	/// Measured in seconds of Time.realtimeSinceStartup.
	/// </summary>
	private float waitCheckTime = 600f; // 礼包冷却时间 10分钟
	/// <summary>
	/// Resets both outputs on every call. After a battle, the first visit offers SWeapon; otherwise
	/// an offer appears only after level 3 opens and at most once per waitCheckTime.
	/// </summary>
	public void checkNeedShowGiftAtMainMenu(bool winBattle, bool firstToMainMenu = false) //主界面
	{
		this.isShowSelectLevel = true;
		this.needShowGiftType = GiftType.None;
		if (firstToMainMenu) {
			this.isShowSelectLevel = false;
		}
		if (winBattle) // 游戏结束后回来的
		{
			if (this.needExperienceSWeapon()) // 主界面第一次 B枪礼包
			{
				this.needShowGiftType = GiftType.SWeapon;
				this.isShowSelectLevel = false;
			}
			else if (NewbieTutorialManager.Instance.needShowMainUI())
			{
				this.isShowSelectLevel = false;
			}
		}
		else
		{
			this.isShowSelectLevel = false;
			if (this.IsLevelLocked(3))
			{
				return;
			}
			// The timestamp is not saved, so the first check in each run can offer a gift. With a
			// check at 100 s, nothing shows at 500 s, and one shows at 701 s because 601 > 600.
			float curTime = Time.realtimeSinceStartup;
			if (this.prevCheckShowGiftTimeStamp < 0f || curTime - this.prevCheckShowGiftTimeStamp > waitCheckTime)
			{
				this.prevCheckShowGiftTimeStamp = curTime;
				// 这两个礼包每间隔waitCheckTime只显示一次 预留显示其他礼包 条件为winBattle = false
				if (!IsWeaponUnlock(WeaponID.FinalGod))
				{
					if (IsWeaponUnlock(WeaponID.LGod))
					{
						needShowGiftType = GiftType.GodWeapon;
					}
					else
					{
						needShowGiftType = GiftType.SWeapon;
					}
				}
			}
		}
	}

	/// <summary>
	/// Spends the unlock price through the Coin setter, adds 1 AutoAim and 2 Aoe, unlocks and
	/// equips FinalGod, saves, then refreshes the main view only if it exists and is visible.
	/// </summary>
	public void BuyBiggerGodWeaponGift(bool needGotoCurrentWeapon = false)
	{
		WeaponArchiveData bigWeapon = GetWeaponData(WeaponID.FinalGod);
		this.Coin -= bigWeapon.GetUnlockPrice();
		
		this.AutoAim += 1;
		this.Aoe += 2;
		bigWeapon.UnlockWeapon();
		this.LastEquipedWeapon = WeaponID.FinalGod;
		this.SaveArchive();
		AudioManager.Instance.PlayClip("equip_01");

		if (UIMainMenuManager.Instance) {
			ViewMain viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;

			if (viewMain && viewMain.IsVisible()) {
				if (needGotoCurrentWeapon) {
					viewMain.buyWeaponGiftFinish();
				} else {
					viewMain.PlayUpgradeEffectAndRefresh();
				}
			}
		}
	}


	/// <summary>
	/// Writes the tutorial progress and the two gift flags into the same UserPrefs store before
	/// SaveArchive's final SaveUserDatas call.
	/// </summary>
	private void SaveArchiveExtendByJalbetra()
	{
		string tutorialDataStr = SerializeAble.SerializeArray(TutorialArchiveDatas.ToArray());
		UserPrefs.SetString("NewbieTutorial", tutorialDataStr);
		UserPrefs.SetBoolean("showNewbieGift", this.showNewbieGift);
		UserPrefs.SetBoolean("firstEnterMainMenu", this.firstEnterMainMenu);

	}
	
	private void ClearAllArchiveExtendByJalbetra()
	{
		TutorialArchiveDatas.Clear();
	}

	private void ResetAllArchiveExtendByJalbetra()
	{
		this.showNewbieGift = false;
		this.firstEnterMainMenu = true;
	}

	/// <summary>
	/// The fallback values false and true match what ResetAllArchiveExtendByJalbetra sets for a new
	/// player.
	/// </summary>
	private void LoadArchive002ExtendByJalbetra(int version)
	{
		
		string tutorialDatas = UserPrefs.GetString("NewbieTutorial", String.Empty);
		if(!String.IsNullOrEmpty(tutorialDatas)){
			TutorialArchiveDatas.AddRange(SerializeAble.UnserializeArray<TutorialArchiveData>(tutorialDatas, version));
		}
		
		this.showNewbieGift = UserPrefs.GetBoolean("showNewbieGift", false);
		this.firstEnterMainMenu = UserPrefs.GetBoolean("firstEnterMainMenu", true);

	}

	public void init()
	{

	}
}
