/*
 * Finds two respawn particle emitters among its children on Start and emits one burst from each
 * whenever FireEffect is called.
 */
using System;
using UnityEngine;

[Serializable]
public class CSbirth : MonoBehaviour
{
	private ParticleEmitter emitterRespawn2;
	private ParticleEmitter emitterRespawn3;
	
	public void Start(){
		emitterRespawn2 = (ParticleEmitter)transform.Find("RSParticlesRespawn2").GetComponent(typeof(ParticleEmitter));
		emitterRespawn3 = (ParticleEmitter)transform.Find("RSParticlesRespawn3").GetComponent(typeof(ParticleEmitter));
	}
	
	//for particles
	public void FireEffect()
	{
		emitterRespawn2.Emit();
		emitterRespawn3.Emit();
	}
}
