using System;
using UnityEngine;

// Does Unity's part for one play: the level page, a click on level 1, then Stage1 from the first tap through
// the cannon to the target cannon and ScorePage. Engine.log prints as it goes.
Engine.Reset();
PlayerPrefs.SetInt("sound", 1);
Scenes.LevelPage page = Scenes.Levels();
Engine.Frame();
Scenes.Tap(page.TilePoint(1));

Scenes.CannonStage();
Engine.Frame();
Scenes.Tap(Scenes.ButtonPoint);
Engine.Run(0.5f);
Scenes.Tap(Scenes.ButtonPoint);
Engine.Run(3f);
Console.WriteLine("OpenLevelNo " + PlayerPrefs.GetInt("OpenLevelNo"));
