public static class Weapons { public static void Build() { } }
