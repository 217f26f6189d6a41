/*
 * Plays game sounds by SoundType. GetClip maps each type to a clip assigned in the inspector;
 * Sound_None and unassigned clips give null, which both play methods skip. AudioPlay plays through
 * a temporary AudioSource on this object and PlayPointSound at a world position, and both check
 * GameManager.Mute first. GetSoundTypeOfCoin picks the sound for a coin's type, and the length
 * getters report clip lengths, or 0 when a clip is unassigned.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public enum SoundType
	 {
       Sound_None,     
       Sound_BonusXPCollected,
       Sound_CoinOnTable,
       Sound_CoinCollected,
       Sound_GiantActivated,
       Sound_Levelup,
       Sound_PrizeGenerated,
       Sound_Regeneration,
       Sound_PrizeCollected,
       Sound_Shake,
       Sound_OpenWall,
       Sound_CloseWall
	 }

 
	/// <summary>
	/// Set in Awake; callers check it before use.
	/// </summary>
	public static SoundManager instance;
	
	private GameManager gameManager;
	
	[HideInInspector]
	private AudioSource source;
	
	public AudioClip  BonusCollected;
	public AudioClip  CoinTable;
	public AudioClip  CoinCollected;
	public AudioClip  GiantActivated;
	public AudioClip  LevelUp;
	public AudioClip  PrizeGenerated;
	public AudioClip  Regeneration;
	public AudioClip  PrizeCollected;
	public AudioClip Shake;

	public AudioClip OpenWall;
	public AudioClip CloseWall;
	
	[HideInInspector]
    public  SoundType soundType;
	
	void Awake()
	{
	
	 instance=this;
	
	 // AudioPlay and PlayPointSound read gameManager.Mute, so a GameManager must exist in the
	 // scene before any sound plays.
	 gameManager= FindObjectOfType(typeof(GameManager)) as GameManager;
	
	}
	
	
	
	public  void  AudioPlay(SoundType  type)
	{
	  
	  if(gameManager.Mute)
	   {    
	        AudioClip clipTemp= GetClip(type);
		    if(clipTemp!=null)
		     {
		    // A new AudioSource for each call lets sounds overlap; each source is destroyed once
		    // its clip's length has elapsed.
		    source= gameObject.AddComponent<AudioSource>();
		    source.clip= clipTemp;
		    source.Play();
		    Destroy(source, clipTemp.length);
		     }
	   }
	}
	

	
	
	private AudioClip GetClip(SoundType type)
	{
		AudioClip  _clip=null;
	
	  switch(type)
	    {
		  case SoundType.Sound_None :			  
			  _clip=null;
			  break;
		  
		  
		case SoundType.Sound_BonusXPCollected :			  
			  _clip=this.BonusCollected;
			  break;
		
		case SoundType.Sound_CoinOnTable :			  
			  _clip=this.CoinTable;
			  break;  
	
		case SoundType.Sound_CoinCollected :			  
			  _clip=this.CoinCollected;
			  break;
		  
		 case SoundType.Sound_GiantActivated :			  
			  _clip=this.GiantActivated;
			  break;
			  
			  
		 case SoundType.Sound_Levelup :			  
			  _clip=this.LevelUp;
			  break;
			  
		 case SoundType.Sound_PrizeGenerated:			  
			  _clip=this.PrizeGenerated;
			  break;

		case SoundType.Sound_Regeneration :			  
			  _clip=this.Regeneration;
			  break;
		  
		case SoundType.Sound_PrizeCollected :			  
			  _clip=this.PrizeCollected;
			  break;
		  
		case SoundType.Sound_Shake :			  
			  _clip=this.Shake;
			  break;

		 case SoundType.Sound_OpenWall :			  
			  _clip=this.OpenWall;
			 break;

		 case SoundType.Sound_CloseWall :			  
			  _clip=this.CloseWall;
			  break;
		}

		
		return _clip;
	 }


     /// <summary>
     /// Maps coin type to sound: Normal to CoinCollected, CoinPrize to PrizeCollected, GiantCoin to
     /// Sound_None (silent), XP15 to BonusXPCollected, CoinWall to OpenWall, and any other type to
     /// CoinOnTable.
     /// </summary>
     public SoundType GetSoundTypeOfCoin(CoinBase _coinBase )
	  {
		
		 if(_coinBase.cointType== CoinBase.CoinType.Normal)
		  {
           return SoundType.Sound_CoinCollected;
          
		  }
		 else
		 {
			if(_coinBase.cointType== CoinBase.CoinType.CoinPrize)
		       {
			      return SoundType.Sound_PrizeCollected;
		       }
			
			 else
			  {
				  if(_coinBase.cointType== CoinBase.CoinType.GiantCoin)
					   {
						 return SoundType.Sound_None;
					     }

				     else
					    {
						   if(_coinBase.cointType== CoinBase.CoinType.XP15)
						     {
							    return SoundType.Sound_BonusXPCollected;
				           }
	
					        else
					          {

								  if(_coinBase.cointType== CoinBase.CoinType.CoinWall)
							       {
								     return SoundType.Sound_OpenWall;
								   }
						
				             return SoundType.Sound_CoinOnTable;

							 }
				         }
					}
				}
	  }
	
	
	 /// <summary>
	 /// PlayClipAtPoint plays at pos through a temporary object Unity creates, leaving this
	 /// object's components untouched.
	 /// </summary>
	 public void PlayPointSound(SoundType type, Vector3 pos)
		{
		
		  if(gameManager.Mute)
           {
			 AudioClip clipTemp= GetClip(type);	
			  if(clipTemp!=null)
			     {
				        AudioSource.PlayClipAtPoint(clipTemp, pos);
			      }
	       }

	  }


     public  float  GetPrizeSoundLength()
	      {
		     float _clipLength=0.0f;

		   if(this.PrizeCollected!=null)
			   {
			     _clipLength= this.PrizeCollected.length;
				 }

		   return _clipLength;
	       }


	public  float  GetLevelUpSoundLength()
	      {
		     float _clipLength=0.0f;

		   if(this.LevelUp!=null)
			   {
			     _clipLength= this.LevelUp.length;
				 }

		   return _clipLength;
	       }


	



}
