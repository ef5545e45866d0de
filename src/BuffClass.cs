/*
 * Holds settings for a timed effect, defaulting to 60 seconds, 1 health per second, a 1 second
 * period, zero reload and no magic. timeTick counts the remaining time down by the frame delta and
 * returns false once it falls below zero, clamping it to zero so later calls keep returning false.
 */
using UnityEngine;

public class BuffClass  {
	private float effectTime ;
	private float healhPerSecond;
	private float PerTime;
	private float PerTimeReload;
	private bool magic;
	
	public BuffClass(){
		effectTime = 60.0f;
		healhPerSecond = 1.0f;
		PerTime = 1.0f;
		PerTimeReload = 0.0f;
		magic = false;
	}
	
	public void SetMagic(bool Magic){
		this.magic = Magic;
	}
	
	public void SetEffectTime(float time){
		this.effectTime = time;
	}
	
	public void SetPerTime(float time){
		this.PerTime = time;
	}
	
	public void SetPerTimeReload(float time){
		this.PerTimeReload = time;
	}
	
	public void SetHealthPerSecond(float HpS){
		this.healhPerSecond = HpS;
	}
	
	
	public float GetPerTime(){
		return PerTime;
	}
	
	public bool GetMagic(){
		return magic;
	}
	
	public float GetPerTimeReload(){
		return PerTimeReload;
	}
	
	public float GetHealthPerSecond(){
		return healhPerSecond;
	}
	
	public bool timeTick(){
		effectTime -=  Time.deltaTime;
		if(effectTime<0.0f) {
			effectTime = 0.0f;
			return false;
		}
		return true;
	}
}
