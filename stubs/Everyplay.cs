// Stand-in for the Everyplay SDK (replay recording): the service is not rebuilt. It keeps its
// recording state and metadata; Show and PlayLastRecording only print.
using System;
using System.Collections.Generic;

public static class Everyplay
{
	static bool recording;
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static bool IsRecording() => recording;
	public static void StartRecording() => recording = true;
	public static void StopRecording() => recording = false;
	public static void SetMetadata(string key, object value) => metadata[key] = value;
	public static void Show() => Console.WriteLine("Everyplay: show");
	public static void PlayLastRecording() => Console.WriteLine("Everyplay: play last recording");
}
