/*
 * Drives the start menu by playing DOTween animations forward to bring a panel in and backwards to
 * take it out. Each click handler plays the button sound, then reverses the panels it replaces and
 * plays forward the ones it reveals. Two flags keep state across clicks. ISCilckJiBengodButton
 * switches between the god list and the three god-group buttons. BGMbool switches the background
 * music on and off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Events;

public class UIController : MonoBehaviour
{
    //音乐
    public AudioSource buttonClip;
    public AudioSource BGM;
    //第一页 按钮
    public DOTweenAnimation PVEButton;
    public DOTweenAnimation PVPButton;
    public DOTweenAnimation LianJiButton;
    public DOTweenAnimation godHelpButton;
    public DOTweenAnimation ruleHelpButton;
    //第二界面（规则）
    public DOTweenAnimation ruleHelp;
    //上帝之力
    //第三页
    public DOTweenAnimation godImgeframe;
    public DOTweenAnimation godRuleframe;
    public DOTweenAnimation GodRule;
    public DOTweenAnimation GodImge;
    public DOTweenAnimation gods;
    //小页面
    public GameObject GodsPanel;
    public GameObject JingJiegodButton;
    public GameObject HuangJinYangMaogodButton;
    public GameObject YingXiongButton;
    //切换等待页
    public DOTweenAnimation WaitImagePVE;
    public DOTweenAnimation WaitImageLianJi;

    //等待页面
    public DOTweenAnimation WaitJingJiegod;
    public DOTweenAnimation WaitHuangJinYangMaogod;
    public DOTweenAnimation WaitYingXiong;


    bool BGMbool = true;
    //点击主按钮
    bool ISCilckJiBengodButton = true;
    //点击play按钮调用函数
    public void ClickPlay()
    {
        //按钮播放
        buttonClip.Play();
        //动画
        godHelpButton.DOPlayBackwards();
        ruleHelpButton.DOPlayBackwards();
        // Mode buttons come in while both help buttons go out; ClickHelp does the reverse.
        PVEButton.DOPlayForward();
        PVPButton.DOPlayForward();
        LianJiButton.DOPlayForward();
    }
    //PVPButton
    public void ClickPVPModel()
    {
        buttonClip.Play();
        // Loads the game scene by name, so that scene must be included in the build for the load
        // to succeed.
        SceneManager.LoadScene("gameScene");
    }
    //点击主帮助按钮
    public void ClickHelp()
    {
        buttonClip.Play();
        PVEButton.DOPlayBackwards();
        PVPButton.DOPlayBackwards();
        LianJiButton.DOPlayBackwards();
        godHelpButton.DOPlayForward();
        ruleHelpButton.DOPlayForward();
    }
    //游戏攻略按钮
    public void ClickRuleHelpButton()
    {
        buttonClip.Play();
        godHelpButton.DOPlayBackwards();
        ruleHelpButton.DOPlayBackwards();
        ruleHelp.DOPlayForward();


    }
    //返回规则
    public void ReturnRuleHelp()
    {
        buttonClip.Play();
        ruleHelp.DOPlayBackwards();
    }
    //背景
    public void ClickBackgroiund()
    {
        // Withdraws every first-page panel and both wait images, without a click sound, acting as
        // a general dismiss.
        godHelpButton.DOPlayBackwards();
        ruleHelpButton.DOPlayBackwards();
        PVEButton.DOPlayBackwards();
        PVPButton.DOPlayBackwards();
        LianJiButton.DOPlayBackwards();
        WaitImageLianJi.DOPlayBackwards();
        WaitImagePVE.DOPlayBackwards();
    }
    //点击选择神明帮助
    public void ClickGodHelp()
    {
        buttonClip.Play();
        godHelpButton.DOPlayBackwards();
        ruleHelpButton.DOPlayBackwards();
        godImgeframe.DOPlayForward();
        godRuleframe.DOPlayForward();
        GodRule.DOPlayForward();
        GodImge.DOPlayForward();
        gods.DOPlayForward();
    }
    //返回神明帮助
    public void RetuenGodHelp()
    {
        buttonClip.Play();
        // Besides the god help frames, this also withdraws the three group wait panels, so none is
        // still open when the help is shown again.
        godImgeframe.DOPlayBackwards();
        godRuleframe.DOPlayBackwards();
        GodRule.DOPlayBackwards();
        GodImge.DOPlayBackwards();
        gods.DOPlayBackwards();
        WaitJingJiegod.DOPlayBackwards();
        WaitHuangJinYangMaogod.DOPlayBackwards();
        WaitYingXiong.DOPlayBackwards();
    }

    //点击神明信息的主按钮
    public void JiBengodButton()
    {
        buttonClip.Play();
        // ISCilckJiBengodButton starts true, so the first click shows GodsPanel and hides the
        // three group buttons, and the next click restores them; both branches withdraw all three
        // wait panels.
        if (ISCilckJiBengodButton)
        {
            ISCilckJiBengodButton = false;
            GodsPanel.SetActive(true);
            JingJiegodButton.SetActive(false);
            HuangJinYangMaogodButton.SetActive(false);
            YingXiongButton.SetActive(false);
            //关闭其他
            WaitJingJiegod.DOPlayBackwards();
            WaitHuangJinYangMaogod.DOPlayBackwards();
            WaitYingXiong.DOPlayBackwards();
        }
        else if (!ISCilckJiBengodButton)
        {
            ISCilckJiBengodButton = true;
            GodsPanel.SetActive(false);
            JingJiegodButton.SetActive(true);
            HuangJinYangMaogodButton.SetActive(true);
            YingXiongButton.SetActive(true);
            //关闭其他神
            WaitJingJiegod.DOPlayBackwards();
            WaitHuangJinYangMaogod.DOPlayBackwards();
            WaitYingXiong.DOPlayBackwards();
        }

    }

    //选择进阶神
    public void ClickJingJiegodButton()
    {
        buttonClip.Play();
        // The three group handlers act like radio buttons: each plays its own wait panel forward
        // and the other two backwards.
        WaitJingJiegod.DOPlayForward();
        WaitHuangJinYangMaogod.DOPlayBackwards();
        WaitYingXiong.DOPlayBackwards();
    }

    //选择黄金羊毛神
    public void ClickHuangJinYangMaogodButton()
    {
        buttonClip.Play();
        WaitHuangJinYangMaogod.DOPlayForward();
        WaitJingJiegod.DOPlayBackwards();
        WaitYingXiong.DOPlayBackwards();
    }

    //选择英雄
    public void ClickYingXiongButton()
    {
        buttonClip.Play();
        WaitJingJiegod.DOPlayBackwards();
        WaitHuangJinYangMaogod.DOPlayBackwards();
        WaitYingXiong.DOPlayForward();
    }

    //切换Waitimage
    public void ClickPVEButton()
    {
        buttonClip.Play();
        // Same pattern for the two mode wait images: showing one withdraws the other.
        WaitImagePVE.DOPlayForward();
        WaitImageLianJi.DOPlayBackwards();
    }
    public void ClickLianJiButton()
    {
        buttonClip.Play();
        WaitImageLianJi.DOPlayForward();
        WaitImagePVE.DOPlayBackwards();
    }
    public void ClosekBGM()
    {
        // BGMbool starts true and mirrors whether the BGM AudioSource component is enabled; each
        // call flips both together.
        if(BGMbool == true)
        {
            BGM.enabled = false;
            BGMbool = false;
        }
        else if(BGMbool == false)
        {
            BGMbool = true;
            BGM.enabled = true;
        }
    }
}
