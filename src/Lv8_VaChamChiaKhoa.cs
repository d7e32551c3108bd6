/*
 * Accepts objects tagged lv8_chia_khoa, snaps each one to the transDone slot given by its stt, and
 * runs Complete after the second arrival. Each arrival disables the object's drag script, hides
 * its help and spawns a particle copy that is destroyed after 2 seconds. Complete moves the bar
 * and key, shows the glow and staggered particles, then shows a tick and raises the saved lv value
 * to at least 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_VaChamChiaKhoa : MonoBehaviour {
    public GameObject tick,bar,chia_khoa;
    public Transform  pos_chia_khoa;
    public GameObject vong_sang;
    public GameObject particle;

    public Transform[] transDone;
    public GameObject[] helpItem;
    public GameObject helpChiaKhoa;

    public GameObject[] particleDone; 
    int num;

    int stt;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "lv8_chia_khoa")
        {
            num++;
            AudioManager.ins.PlayMusic("ui", 0);
            helpChiaKhoa.SetActive(false);
            stt = col.gameObject.GetComponent<Lv8_KeoChiaKhoa>().stt;
            col.gameObject.GetComponent<Lv8_KeoChiaKhoa>().HideHelp();
            col.gameObject.GetComponent<Lv8_KeoChiaKhoa>().enabled = false;
            col.transform.position = transDone[stt].position;

            particle.transform.position = gameObject.transform.position;
            GameObject particleCopy = Instantiate(particle);
            Destroy(particleCopy, 2);

            if (num == 2)
            {
                StartCoroutine(Complete());
            }
            else
            {
                // If stt 0 has arrived, slot 1 is still waiting, so help moves to helpItem[1]; the
                // reverse happens for stt 1 or any other value.
                if (stt == 0)
                {
                    helpItem[0].SetActive(false);
                    helpItem[1].SetActive(true);
                }
                else
                {
                    helpItem[1].SetActive(false);
                    helpItem[0].SetActive(true);
                }
            }
        }
    }
    IEnumerator Complete()
    {
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(bar, iTween.Hash("y", -4.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(chia_khoa, iTween.Hash("position", pos_chia_khoa.position, "time", 0.8f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.8f);
        float time = 0f;
        vong_sang.SetActive(true);
        // The particles appear at 0, 0.3, 0.9 and 1.8 seconds, because each wait is 0.3 seconds
        // longer than the previous one.
        for(int i=0;i< particleDone.Length;i++)
        {
            yield return new WaitForSeconds(time);
            particleDone[i].SetActive(true);
            time += 0.3f;
        }
        yield return new WaitForSeconds(0.7f);
        vong_sang.SetActive(false);
        chia_khoa.SetActive(false);
        tick.SetActive(true);
        // This only raises the stored level and never lowers a higher saved value.
        if (PlayerPrefs.GetInt("lv") < 9)
        {
            PlayerPrefs.SetInt("lv", 9);
            PlayerPrefs.Save();
        }
    }
}
