// Scene 0, the menu: the four menu buttons, rate and gift, the exit dialog, the scores panel, the
// menu music and the decoration.
using UnityEngine;
using static Build;

public static class Menu
{
	public static void Build()
	{
		GameObject cam = Go("Main Camera", null, 0, 1, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject manager = Go("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.backMusic = new AudioClip();
		game.backMC = manager.AddComponent<AudioSource>();
		game.backMC.clip = game.backMusic;
		game.backMC.Play();

		GameObject ui = Go("MainUI");
		// MainUI and mainuiScript share one object, so each message a button sends to ui reaches
		// both, as Unity's SendMessage calls that method on every component of the object.
		MainUI main = ui.AddComponent<MainUI>();
		mainuiScript lockexit = ui.AddComponent<mainuiScript>();

		GameObject mainui = Go("mainui");
		// Each menu button sits inside a holder of the same name that carries its position; the
		// button itself stays at the holder's origin.
		GameObject start = Button("Buttonstart", Go("Buttonstart", mainui, 0, 100), ui, "start");
		// Start gets a second ButtonMessage, so one click both calls start on ui and stops the
		// music.
		Send(start, manager, "StopBackMusic");
		GameObject moregame = Button("Buttonmoregame", Go("Buttonmoregame", mainui, 0, 40), ui, "moregame");
		// The scores button gets no message; the buttonscores added to it below answers its click.
		GameObject scores = Button("Buttonscores", Go("Buttonscores", mainui, 0, -20));
		// Exit carries three messages: exit and lockexit to ui, and PauseBackMusic to the
		// GameManager.
		GameObject exit = Button("Buttonexit", Go("Buttonexit", mainui, 0, -80), ui, "exit");
		Send(exit, ui, "lockexit");
		Send(exit, manager, "PauseBackMusic");
		Button("Buttonrate", mainui, null, null, 300, -200).AddComponent<buttonrate>();
		Button("Buttongift", mainui, ui, "gift", -300, -200);
		main.b1 = start.GetComponent<UIButton>();
		main.b2 = moregame.GetComponent<UIButton>();
		main.b3 = scores.GetComponent<UIButton>();
		main.b4 = exit.GetComponent<UIButton>();

		GameObject smallexit = Go("smallexit", mainui);
		smallexit.AddComponent<translateScript>();
		Button("yes", smallexit, ui, "quit", -80, -40);
		// Saying no also resumes the music that the exit button paused.
		GameObject no = Button("no", smallexit, ui, "no", 80, -40);
		Send(no, manager, "PlayBackMusic");
		// The dialog is hidden only after its buttons are made, so they start inactive with it.
		main.smallexit = Hidden(smallexit);

		GameObject panel = Go("paneltoplist");
		buttonscores board = scores.AddComponent<buttonscores>();
		board.scores = panel;
		board.mainui = mainui;
		board.money = Label("money", panel);
		board.scores1 = Label("scores1", panel);
		board.scores2 = Label("scores2", panel);
		board.scores3 = Label("scores3", panel);
		board.scoresl = Label("scoresl", panel);
		board.killed1 = Label("killed1", panel);
		board.killed2 = Label("killed2", panel);
		board.killed3 = Label("killed3", panel);
		board.killedl = Label("killedl", panel);
		board.dwave1 = Label("dwave1", panel);
		board.dwave2 = Label("dwave2", panel);
		board.dwave3 = Label("dwave3", panel);
		board.dwavel = Label("dwavel", panel);
		board.rate1 = Label("rate1", panel);
		board.rate2 = Label("rate2", panel);
		board.rate3 = Label("rate3", panel);
		board.ratel = Label("ratel", panel);
		scoresback back = Button("back", panel, null, null, 0, -200).AddComponent<scoresback>();
		back.mainui = mainui;
		back.paneltoplist = panel;
		back.exit = smallexit;
		// The panel is hidden after its labels and back button are wired, so the board holds
		// references to objects that start inactive.
		Hidden(panel);

		Go("eyes", null, 0, -300).AddComponent<eyes>().move = 100;
		Go("yun").AddComponent<Renderer>().gameObject.AddComponent<yun>();
		mystretch stretch = Go("background").AddComponent<mystretch>();
		stretch.mWidth = 800;
		stretch.mHeight = 480;
		GameObject view = Go("viewcam");
		view.AddComponent<Camera>();
		UIViewport viewport = view.AddComponent<UIViewport>();
		viewport.topLeft = Go("topLeft", null, -2, 2, 0).transform;
		viewport.bottomRight = Go("bottomRight", null, 2, 0, 0).transform;
	}
}
