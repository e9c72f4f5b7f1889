// Scene 1, the weapon screen: the three guns with their locks, the panel with coins, price, stars,
// selection marks and buttons (previous, next, b1-b3, buy, go, back, the panel switch), and panel1
// with the saved coins and its back button.
using UnityEngine;
using static Build;

public static class Weapons
{
	public static void Build()
	{
		GameObject cam = Go("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject chooser = Go("ChooseWeapon");
		ChooseWeapon choose = chooser.AddComponent<ChooseWeapon>();

		// Guns starts at x 0 and slides 4 to the left per gun; its scale of 0.4 turns the guns'
		// local spacing of 10 into 4, so the selected gun stands in front of the camera.
		GameObject guns = Go("Guns");
		guns.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		for (int i = 0; i < 3; i++)
			Go("Lock", Go("gun" + (i + 1), guns, 10 * i)).AddComponent<Renderer>();
		choose.Guns = guns;

		GameObject panel = Go("panel");
		choose.panel = panel;
		choose.m = Label("m", panel, "", -300, 200);
		choose.price = Label("price", panel, "500", 0, -120);
		for (int row = 0; row < 3; row++)
			for (int i = 0; i < 3; i++)
				choose.star[row * 3 + i] = Go("star" + (row * 3 + i + 1), panel, 200 + 30 * i, 100 - 40 * row);
		Button("previous", panel, chooser, "onPrebtnClick", -300, 0);
		Button("next", panel, chooser, "onNextbtnClick", 300, 0);
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Button("b" + (i + 1), panel, chooser, "b" + (i + 1), -100 + 100 * i, -200);
			choose.buttongun[i] = b.GetComponent<UIButton>();
			choose.button[i] = Go("mark" + (i + 1), panel, -100 + 100 * i, -170);
		}
		GameObject buy = Button("buy", panel, null, null, 200, -200);
		GameObject go = Button("go", panel, null, null, 300, -200);
		go.AddComponent<buttongoScript>();
		buttonbuyScript buying = buy.AddComponent<buttonbuyScript>();
		buying.buybutton = choose.buybutton = buy.GetComponent<UIButton>();
		buying.gobutton = choose.gobutton = go.GetComponent<UIButton>();
		Button("back", panel, chooser, "onBackbtnClick", -350, 200);
		Button("coins", panel, chooser, "gobutton1", -200, 200);

		GameObject panel1 = Go("panel1");
		choose.panel1 = panel1;
		choose.p1money = Label("p1money", panel1, "", 0, 0);
		Button("back", panel1, chooser, "backbutton1", -350, 200);
		Hidden(panel1);
	}
}
