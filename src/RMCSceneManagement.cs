namespace RMC.SceneManagement
{
}
