// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdvertisementManager : SA.Common.Pattern.Singleton<AdvertisementManager> { public void ShowRewardBasedVideo(Action<bool> cb) { } }
