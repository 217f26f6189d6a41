/*
 * Spawns prize coins and keeps the player's prize collection. GenerateRandomPrize throttles
 * spawning by the number of prize coins on the table and a time interval, then GenerateTypePrize
 * picks a prefab field by reflection, instantiates it under this object and registers it with
 * GameManager. Collected prize coins come in through AddPrizeToList, which bumps a per-type,
 * per-subtype counter in the static prizeList and schedules the spin wheel when the collection
 * total reaches a multiple of four. SellPrize removes one prize and credits coins through
 * ScoreManager, and the save code reads and replaces prizeList through GetPrizeCollection and
 * SetPrizeCollection.
 */
using UnityEngine;

public class PrizeManager : MonoBehaviour {
	/// <summary>
	/// Spawn position and rotation used for every randomly generated prize.
	/// </summary>
	public Transform PrizeGeneratePoint;
	/// <summary>
	/// Set in Awake, so it points at the most recently awoken PrizeManager.
	/// </summary>
	public static PrizeManager instance;
	/// <summary>
	/// Prize Types
	/// </summary>
	public GameObject  Prize1_1;
	/// <summary>
	/// The forty fields Prize1_1 through Prize10_4 are looked up by name through reflection in
	/// GenerateTypePrize, so renaming one breaks spawning of that prize without a compile error.
	/// </summary>
	public GameObject  Prize1_2;
	public GameObject  Prize1_3;
	public GameObject  Prize1_4;

	public GameObject  Prize2_1;
	public GameObject  Prize2_2;
	public GameObject  Prize2_3;
	public GameObject  Prize2_4;

	public GameObject  Prize3_1;
	public GameObject  Prize3_2;
	public GameObject  Prize3_3;
	public GameObject  Prize3_4;

	public GameObject  Prize4_1;
	public GameObject  Prize4_2;
	public GameObject  Prize4_3;
	public GameObject  Prize4_4;


	public GameObject  Prize5_1;
	public GameObject  Prize5_2;
	public GameObject  Prize5_3;
	public GameObject  Prize5_4;

	public GameObject  Prize6_1;
	public GameObject  Prize6_2;
	public GameObject  Prize6_3;
	public GameObject  Prize6_4;



	public GameObject  Prize7_1;
	public GameObject  Prize7_2;
	public GameObject  Prize7_3;
	public GameObject  Prize7_4;

	public GameObject  Prize8_1;
	public GameObject  Prize8_2;
	public GameObject  Prize8_3;
	public GameObject  Prize8_4;

	public GameObject  Prize9_1;
	public GameObject  Prize9_2;
	public GameObject  Prize9_3;
	public GameObject  Prize9_4;

	public GameObject  Prize10_1;
	public GameObject  Prize10_2;
	public GameObject  Prize10_3;
	public GameObject  Prize10_4;


	private GameManager gameManager;
	private CoinManager coinManager;


	/// <summary>
	/// Time.time of the last attempt that passed the count and interval checks; it starts at 0, so
	/// the first attempt waits until Time.time exceeds GenerateTimeInteral.
	/// </summary>
	private float lastTimeGenerate;


	/// <summary>
	/// Global Prize Container
	/// </summary>
	private static PrizeRootTypeList prizeList;

	/// <summary>
	/// Opened by the first prize collected while it is hidden; AddPrizeToList dereferences it, so
	/// it must be assigned.
	/// </summary>
	public PrizeCollectView CollectView;
	/// <summary>
	/// Panel activated by ViewWeel; it may be left unassigned.
	/// </summary>
	public UIPanel SpinWeel;

	void Awake()
	{
		instance=this;

		gameManager= FindObjectOfType(typeof(GameManager)) as GameManager;
		if(gameManager==null)
		{
			Debug.LogError("GameManager is not found!");
		}

		coinManager= FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if(coinManager==null)
		{
			Debug.LogError("CoinManager  is not found!");
		}

		if(PrizeGeneratePoint==null)
		{
			Debug.LogError("PrizeGeneratePoint is not assigned!");
		}

		if(CollectView==null)
		{
			Debug.LogError("PrizeCollectView is not assigned!");
		}


		// prizeList is static, so it outlives this component; it is created only when no
		// collection exists yet.
		if(prizeList==null)
		{
			prizeList= new PrizeRootTypeList();
		}
				
	}

	/// <summary>
	/// Counts the coins of type CoinPrize in GameManager.CoinsList; GenerateRandomPrize compares
	/// this with MaxPrizeCount.
	/// </summary>
	private int  PrizeCount()
	{
		int _prizecount=0;

		foreach(CoinBase coin in gameManager.CoinsList)
		{
			if(coin.cointType== CoinBase.CoinType.CoinPrize)
			{
				_prizecount++;
			}
		}

		return _prizecount;
	}


   /// <summary>
   /// Builds the field name Prize{i_prizetype}_{i_subtype}, so i_prizetype must be 1 to 10 and
   /// i_subtype 1 to 4; for example (3, 2) reads Prize3_2. A field left unassigned holds null and
   /// spawns nothing.
   /// </summary>
   public void GenerateTypePrize(int i_prizetype, int i_subtype, Vector3 pos, Quaternion rot)
   {
     string prizeName="Prize"+i_prizetype+"_"+i_subtype;
	 GameObject prizeObj=(GameObject) this.GetType().GetField(prizeName).GetValue(this);

	 if(prizeObj!=null)
	   {
		 GameObject coinGameObj=(GameObject)Instantiate(prizeObj, pos, rot);
		 // The new coin is parented under this manager, and its CoinBase is registered with
		 // GameManager.
		 coinGameObj.transform.parent=this.transform;
		 CoinBase cBase = coinGameObj.GetComponent<CoinBase>();
		
		gameManager.AddCoin(cBase);

		if(SoundManager.instance)
			{
			SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_PrizeGenerated, cBase.transform.position);
			}
		}
			  
    }


	/// <summary>
	/// Spawns at most one random prize per call, and only while fewer than MaxPrizeCount prize
	/// coins exist and GenerateTimeInteral seconds have passed since the last attempt.
	/// </summary>
	public void GenerateRandomPrize()
	{
	  if(PrizeCount()<gameManager.settings.MaxPrizeCount && Time.time> lastTimeGenerate+ gameManager.settings.GenerateTimeInteral)
	   {
		// generater is free and prize count is not enough so just generate
		
	    lastTimeGenerate=Time.time;
		// Integer Random.Range excludes its maximum, so the type is 1 to 10 and the subtype 1 to
		// 4, matching the field names.
		int nType= UnityEngine.Random.Range(1,11);
		int nSubType= UnityEngine.Random.Range(1,5);
		
		float f_random = UnityEngine.Random.Range(0.0f, 1.0f);
		// Spawns only when the roll exceeds BorderCreatePrize; with a border of 0.7, about 30% of
		// eligible attempts spawn a prize.
		if (f_random > gameManager.randomizer.BorderCreatePrize)
		 {
		     GenerateTypePrize(nType, nSubType, PrizeGeneratePoint.position, PrizeGeneratePoint.rotation);
     	 }
	   }
	}


	private int  GetSubTypeCount(int type, int subType)
	{
	   int _prizecount=0;

	  return _prizecount;
	}


	/// <summary>
	/// The first prize after the collect view was hidden opens the view and shows that prize's
	/// texture, passing the type shifted to 1 to 10. Any later prize only updates the counters.
	/// </summary>
	public void AddPrizeToList(CoinBase coin)
	{
	 if(!CollectView.transform.gameObject.activeSelf)
	    {

	        CollectView.transform.gameObject.SetActive(true);
		     CollectView.VievPrizeTexture((int)coin.prizeType+1, coin.transform.gameObject);
		     AddPrize(coin);
	       }
	    else
	    {
		     AddPrize(coin);
		}

	}

		

	/// <summary>
	/// Increments the counter for the coin's prize type (list index 0 to 9) and subtype (0 to 3).
	/// Each counter stops at 4, so a fifth copy is dropped. After an increment, the wheel is
	/// scheduled whenever the total across all forty counters is a multiple of four: going from 7
	/// to 8 prizes triggers it, going from 8 to 9 does not.
	/// </summary>
	private void AddPrize(CoinBase coin)
	{

		int _type= (int)coin.prizeType;
		int _subType= (int) coin.prizeSubType;


		// A subtype outside 0 to 3 matches no case and changes nothing.
		switch(_subType)
		{
		case 0:
		        if(prizeList.SubTypeList[_type].SubType1List<4)
		        {
		         prizeList.SubTypeList[_type].SubType1List++;
		           if(GetListPrizeCount()%4==0)
		            {
					 RoulettePlay();
		             }
		         }
                 break;

		case 1: 
		        if(prizeList.SubTypeList[_type].SubType2List<4)
		        {
			      prizeList.SubTypeList[_type].SubType2List++;
			       if(GetListPrizeCount()%4==0)
			        {
					 RoulettePlay();
					}
		         }
                 break;

		case 2: 
		        if(prizeList.SubTypeList[_type].SubType3List<4)
		        {
			     prizeList.SubTypeList[_type].SubType3List++;
			      if(GetListPrizeCount()%4==0)
			        {
					 RoulettePlay();
					}
		        }
                 break;

		case 3: 
		        if(prizeList.SubTypeList[_type].SubType4List<4)
		        {
			     prizeList.SubTypeList[_type].SubType4List++;
			      if(GetListPrizeCount()%4==0)
			        {
					 RoulettePlay();
					}
		         }
                 break;

		}
		
     }

      /// <summary>
      /// Mirrors AddPrize: it removes one prize only if that counter is above zero and only then
      /// credits coins, so selling from an empty slot pays nothing.
      /// </summary>
      private void RemovePrize(int type, int subtype)
        {
	       switch(subtype)
		   {
		    case 0:
		        if(prizeList.SubTypeList[type].SubType1List>0)
		           {
		             prizeList.SubTypeList[type].SubType1List--;
		             AddCoinsCount(type);
		            }
                   break;

		     case 1: 
		          if(prizeList.SubTypeList[type].SubType2List>0)
		            {
			          prizeList.SubTypeList[type].SubType2List--;
			           AddCoinsCount(type);
		              }
                    break;

		     case 2: 
		           if(prizeList.SubTypeList[type].SubType3List>0)
		            {
			         prizeList.SubTypeList[type].SubType3List--;
			          AddCoinsCount(type);
		             }
                   break;

		      case 3: 
		           if(prizeList.SubTypeList[type].SubType4List>0)
		            {
			          prizeList.SubTypeList[type].SubType4List--;
			          AddCoinsCount(type);
		             }
                     break;

         }
		
}

    /// <summary>
    /// Credits the coin counter by prize type: types 0 to 7 add type+2 (type 3 adds 5), and types 8
    /// and 9 add 6. Any other type adds nothing, and nothing happens when no ScoreManager exists.
    /// </summary>
    private void AddCoinsCount(int type)
       {
		if(ScoreManager.instance)
		 {
		  switch(type)
			{
			case 0: ScoreManager.instance.SetPartyCoinsCount(2);
				    break;

			case 1: ScoreManager.instance.SetPartyCoinsCount(3);
				    break;

			case 2: ScoreManager.instance.SetPartyCoinsCount(4);
				    break;

			case 3: ScoreManager.instance.SetPartyCoinsCount(5);
				    break;

			case 4: ScoreManager.instance.SetPartyCoinsCount(6);
				    break;

			case 5: ScoreManager.instance.SetPartyCoinsCount(7);
				    break;

			case 6: ScoreManager.instance.SetPartyCoinsCount(8);
				    break;

			case 7: ScoreManager.instance.SetPartyCoinsCount(9);
				    break;
			case 8: ScoreManager.instance.SetPartyCoinsCount(6);
				    break;

			case 9: ScoreManager.instance.SetPartyCoinsCount(6);
				    break;
				
	        }
		   }
		
    }

	/// <summary>
	/// Brings up the spin wheel outside the collection rule, with the same 1.5 s delay.
	/// </summary>
	public void showBonus()
	   {
		   Debug.Log("********forspinwheel****");RoulettePlay();
		  }

	/// <summary>
	/// Invoke finds the method by its name, so renaming ViewWeel breaks the wheel without a compile
	/// error.
	/// </summary>
	private void RoulettePlay()
	   {
		 this.Invoke("ViewWeel",1.5f);
		}

	/// <summary>
	/// Activates the wheel panel and then initialises SpinWeelManager; each step is skipped when
	/// its object is absent.
	/// </summary>
	private void  ViewWeel()
	  {
	   if(SpinWeel)
		 SpinWeel.transform.gameObject.SetActive(true);

	   if(SpinWeelManager.instance)
			  SpinWeelManager.instance.InitWeelMode();

		
		}


	/// <summary>
	/// Sums all four counters of every type; AddPrize tests this total for multiples of four. It
	/// returns 0 when no collection exists.
	/// </summary>
	private int GetListPrizeCount()
	{
	  int _count=0;

	  if(prizeList!=null && prizeList.SubTypeList.Count>0)
	    {
		  foreach(PrizeSubTypelist typeList in prizeList.SubTypeList)
	        {
		     _count+=typeList.SubType1List  ;
		     _count+=typeList.SubType2List  ;
		     _count+=typeList.SubType3List  ;
		     _count+=typeList.SubType4List  ;

	        }
		}
	  return _count;
	}

	
	/// <summary>
	/// Stores the given object itself rather than a copy, so later AddPrize and RemovePrize calls
	/// change the caller's instance.
	/// </summary>
	public void SetPrizeCollection(PrizeRootTypeList sourceList)
	{
		 prizeList = sourceList;
	}

	/// <summary>
	/// Returns the live collection, which SaveManager writes as it is.
	/// </summary>
	public PrizeRootTypeList GetPrizeCollection()
	{
		return prizeList;
	}


	/// <summary>
	/// Removes one prize, then rebuilds the prize panel when it exists and reselects the same type
	/// and subtype, passing null and an empty string as the last two arguments.
	/// </summary>
	public void SellPrize(int type, int subtype)
	   {
		 RemovePrize( type,  subtype);
		 if(InitPrizePanelData.instance)
		   {
		     InitPrizePanelData.instance.Init();
		     InitPrizePanelData.instance.IdentSelectedPrize(type, subtype, null, string.Empty);
			}
		}


}
