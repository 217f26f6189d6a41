/*
 * Holds ten PrizeSubTypelist entries indexed 0 to 9 by prize type; the constructor fills them so
 * PrizeManager can index any type directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizeRootTypeList  {
  //10 Prize type
	public List<PrizeSubTypelist> SubTypeList = new List<PrizeSubTypelist>();
	
	public 	PrizeRootTypeList()
	  {
		if(SubTypeList.Count<10)
		   {
		       for(int i=0;i<10;i++)
		        {
		         PrizeSubTypelist subTypeList = new PrizeSubTypelist();
		         SubTypeList.Add(subTypeList);
		        }
		   }
		
	  }
	
}
