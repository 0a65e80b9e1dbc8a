public enum GameStage
{
    WinScene,
    LoseScene
}
