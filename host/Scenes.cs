// The three scenes the host builds when the game loads a level (shared/SCENES.md).
public static class Scenes
{
	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Menu.Build(); break;
			case 1: Weapons.Build(); break;
			case 2: Round.Build(); break;
		}
	}
}
