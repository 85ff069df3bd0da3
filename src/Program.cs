// Runs the game by calling the program's _Main entry method.
_SmallBasicProgram._Main();
