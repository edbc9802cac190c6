/*
 * Handles the in-game menu buttons. Each plays the click sound first. It then toggles the quit
 * window, reloads StartScene or gameScene by name, or plays the win image animation backwards to
 * take it off screen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;


public class UIscript : MonoBehaviour
{
    public AudioSource button;
    public GameObject retuenGame;
    //胜利页面
    public DOTweenAnimation winImage;

    public void ClickReturnButton()
    {
        button.Play();
        //打开退出窗口
        retuenGame.SetActive(true);
    }
    public void CloseReturnButton()
    {
        button.Play();
        retuenGame.SetActive(false);
    }
    //返回主屏幕
    public void ReturnGame()
    {
        button.Play();
        SceneManager.LoadScene("StartScene");
    }
    //再来一次
    public void OnesAgan()
    {
        button.Play();
        SceneManager.LoadScene("gameScene");
    }
    //移走图片
    public void ReMoveImage()
    {
        button.Play();
        winImage.DOPlayBackwards();
    }
}
