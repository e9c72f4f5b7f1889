public static class Round { public static void Build() { } }
