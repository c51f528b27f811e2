/*
 * Holds one city's discovery reward ids, read from a city_award table row.
 */
using Assets.Scripts.Game;
using System;
using System.Collections.Generic;
using UnityEngine;


public class CityDiscoveryAwardVo
{
    private int cityId;
    private List<int> list_award;

    public CityDiscoveryAwardVo()
    {
        this.list_award = new List<int>();
    }

    public int CityId { get { return this.cityId; } }

    public List<int> Awards { get { return this.list_award; } }

    /// <summary>
    /// Splits awards on commas, so "3,7" adds 3 and 7; repeated calls append, and a non-numeric
    /// entry makes int.Parse throw.
    /// </summary>
    public void ParseXML(City_awardData data)
    {
        this.cityId = data.cityid;
        string[] temp = data.awards.Split(','); ;
        int num = 0;
        while(num < temp.Length)
        {
            this.list_award.Add(int.Parse(temp[num]));
            num += 1;
        }
    }
}
