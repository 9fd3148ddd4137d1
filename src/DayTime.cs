/*
 * Captures a DateTime as day of year plus whole seconds since midnight.
 */
using UnityEngine;
using System;

public class DayTime{
	private int second;
	private int day;
	public DayTime(DateTime h){
		this.day = h.DayOfYear;
		this.second = (int)h.TimeOfDay.TotalSeconds;
	}
	
}
