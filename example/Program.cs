using System;
using UnityEngine;
using Object = UnityEngine.Object;

// The start: the engine's part and no more. It loads the main menu, then plays the pose level as
// a player would, and goes back to the map through the end panel.
Scenes.Register();
Application.LoadLevel(0);
Engine.Run(0.5f);
Console.WriteLine("Scene " + Application.loadedLevel + ": the menu, music " + (Object.FindObjectOfType<Music>() != null ? "on" : "off"));

Application.LoadLevel(Scenes.PoseLevel);
Engine.Frame();
GControll1 game = Object.FindObjectOfType<GControll1>();
Action[] buttons = { game.Pos1, game.Pos2, game.Pos3, game.Pos4, game.Pos5, game.Pos6, game.Pos7, game.Pos8 };
while (game.nidPose < 12)
{
    buttons[game.pozaNide[game.nidPose].transform.parent.GetComponent<Poza>().number]();
    Engine.Run(0.5f);
    Console.WriteLine("Timer " + game.Timer.text + ", poses done " + game.nidPose + ", score " + game.score);
}
EndMenu end = null;
for (int second = 0; second < 4; second++)
{
    Engine.Run(1);
    end = Object.FindObjectOfType<EndMenu>();
    Console.WriteLine("End panel " + (end == null ? "hidden" : "counts " + end.text.text + " of " + end.score));
}

end.Map();
Console.WriteLine("Map, first press: the level plays again (scene " + Application.loadedLevel + ")");
Engine.Run(32);
end = Object.FindObjectOfType<EndMenu>();
Console.WriteLine("Time ran out with the score " + end.score);
end.Map();
Engine.Frame();
Console.WriteLine("Map, second press: score " + PlayerPrefs.GetFloat("score") + ", stage " + PlayerPrefs.GetInt("stage") + ", sV " + PlayerPrefs.GetFloat("sV") + ", scene " + Application.loadedLevel + " (lvl)");
