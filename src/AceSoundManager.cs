using System;
using UnityEngine;

/// <summary>Plays and stops the AudioSource whose GameObject name is the sender of the sound events.</summary>
public class AceSoundManager : MonoBehaviour
{
	public AudioSource[] Sources;

	void OnEnable()
	{
		AceEvents.playloopsounds += PlaySound;
		AceEvents.playSingleshotsounds += PlaySound;
		AceEvents.stoploopsounds += StopSound;
	}

	void OnDisable()
	{
		AceEvents.playloopsounds -= PlaySound;
		AceEvents.playSingleshotsounds -= PlaySound;
		AceEvents.stoploopsounds -= StopSound;
	}

	void PlaySound(object obj, EventArgs args)
	{
		Find(obj).Play();
	}

	void StopSound(object obj, EventArgs args)
	{
		Find(obj).Stop();
	}

	AudioSource Find(object obj)
	{
		return Array.Find(Sources, source => source.gameObject.name == obj.ToString());
	}
}
