/*
 * Backs up and restores player progress through a remote web service, keyed by game id and device
 * id. pushData snapshots local data with DataToSave and posts it as JSON. getData fetches the
 * stored copy, and on success syncData writes the bag, gun levels, gold and experience back into
 * local storage. Both requests go through CallApiHelper, whose success, failure and timeout
 * callbacks set the status text in Vietnamese or English and show OK again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class DataSyncController : MonoBehaviour {

    private const string game_id = "dotkich_ver2";
    [SerializeField] string domain = "http://ads.lormerix.com/";
    private string urlPush { get { return domain + "saveData.php"; } }
    private string urlGet { get { return domain + "getData.php"; } }

    public GameObject processing;
    public CallApiHelper cah;

    public Text status;
    public GameObject okBtn;

    /// <summary>
    /// Falls back to a CallApiHelper on the same object when none is assigned. pushData and getData
    /// need cah and the timeout hook, so Start must run before they are called.
    /// </summary>
    void Start()
    {
        if (cah == null)
        {
            cah = GetComponent<CallApiHelper>();
        }

        cah.onTimeOut = onTimeOut;
    }

    public void pushData()
    {
        // Shows the busy overlay and hides OK until a callback brings it back, so the panel cannot
        // be dismissed mid-request.
        processing.SetActive(true);
        okBtn.SetActive(false);
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            status.text = "Đang xử lý ...";
        } else
        {
            status.text = "Processing ...";
        }
        
        DataToSave toSave = new DataToSave();
        toSave.init();
        string data = toSave.toJson();

        // getData sends the same device_id, so a restore asks for the data posted under this
        // device's identifier.
        string device_id = SystemInfo.deviceUniqueIdentifier;
        Dictionary<string, string> ParamForCallApi = new Dictionary<string, string>
        {
            {"game_id", game_id},
            {"device_id", device_id},
            {"dataSave",  data}
        };

        cah.startCallApi(urlPush, ParamForCallApi, onPushSuccessHandler, onPushFailHandler);
    }

    public void getData()
    {
        processing.SetActive(true);
        okBtn.SetActive(false);
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            status.text = "Đang xử lý ...";
        }
        else
        {
            status.text = "Processing ...";
        }
        string device_id = SystemInfo.deviceUniqueIdentifier;
        Dictionary<string, string> ParamForCallApi = new Dictionary<string, string>
        {
            {"game_id", game_id},
            {"device_id", device_id},
        };

        cah.startCallApi(urlGet, ParamForCallApi, onGetSuccessHandler, onGetFailHandler);
    }

    /// <summary>
    /// Applies a restored snapshot over local data. Each gun's prefs are reset and reinitialised,
    /// then its power rises by 200 per level gained: a gun that initialises at level 0 and is
    /// restored to level 3 gains 600. Gold goes to setGold as the difference from the stored GOLD
    /// value, so 500 restored with 300 stored passes 200. The player record is deleted and rebuilt
    /// from defaults, then addExp recomputes level and stats from the restored experience.
    /// </summary>
    private void syncData(string dataStr)
    {
        DataToSave toSave = new DataToSave();
        toSave = LitJson.JsonMapper.ToObject<DataToSave>(dataStr);
        BagGun bagGun = new BagGun();
        bagGun = toSave.bagGun;
        bagGun.saveToPref();

        foreach (var item in toSave.GunLevel)
        {
            GunUpgrade gun = new GunUpgrade();
            gun.name = item.Key;
            gun.resetPref();
            gun.init();
            gun.power += (item.Value - gun.level) * 200;
            gun.level = item.Value;
            gun.initGunWithLevel();
        }

        TopController.ins.setGold(toSave.Gold - PlayerPrefs.GetInt("GOLD"));

        Player p = new Player();
        p.resetData();
        p.init();
        p.addExp(toSave.playerExp);
    }
    
    private void onPushSuccessHandler(string result)
    {
        try
        {
            Result re = LitJson.JsonMapper.ToObject<Result>(result);
            if (re.isSuccess())
            {
                if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                {
                    status.text = "Lưu dữ liệu thành công !";
                } else
                {
                    status.text = "Save data successed !";
                }
                okBtn.SetActive(true);
            }
            else
            {
                // A reply that parses but does not report success is shown as a plain failure with
                // no message.
                onPushFailHandler(string.Empty);
            }
            
        } catch (Exception e)
        {
            Debug.Log(e.Message);
            onPushFailHandler(e.Message);
        }
    }

    private void onPushFailHandler(string message)
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            status.text = "Lưu dữ liệu thất bại, hãy kiểm tra lại mạng và thử lại sau !";
        } else
        {
            status.text = "Save data failed. Please check your network and try again later !";
        }

        okBtn.SetActive(true);
    }

    private void onGetSuccessHandler(string result)
    {
        try
        {
            Result re = LitJson.JsonMapper.ToObject<Result>(result);
            if (re.isSuccess())
            {
                // An exception inside syncData is caught below and shown as a failed restore, even
                // if some earlier steps were already written.
                syncData(re.data);

                if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                {
                    status.text = "Phục hồi dữ liệu thành công !";
                }
                else
                {
                    status.text = "Restore data successed !";
                }
                okBtn.SetActive(true);
                // Drops earlier listeners, so after a restore OK only reloads the scene.
                okBtn.GetComponent<Button>().onClick.RemoveAllListeners();
                okBtn.GetComponent<Button>().onClick.AddListener(() => {
                    onOkCick(); 
                });
            }
            else
            {
                onGetFailHandler(string.Empty);
            }

        }
        catch (Exception e)
        {
            onGetFailHandler(e.Message);
        }
    }

    private void onGetFailHandler(string message)
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            status.text = "Phục hồi dữ liệu thất bại. Hãy kiểm tra lại mạng và thử lại sau !";
        }
        else
        {
            status.text = "Restore data failed. Please check your network and try again later !";
        }

        okBtn.SetActive(true);
    }

    public void onOkCick()
    {
        // Restarts from the first scene with the restored PlayerPrefs values.
        Application.LoadLevel(0);
    }
    public void onTimeOut()
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            status.text = "Thất bại. Hãy kiểm tra lại mạng và thử lại sau !";
        }
        else
        {
            status.text = "Failed. Please check your network and try again later !";
        }

        okBtn.SetActive(true);
    }
}

public class Result
{
    public int errorCode { get; set; }
    public string msg { get; set; }
    public string data { get; set; }

    /// <summary>
    /// Success needs both errorCode 0 and msg exactly "success"; either one alone counts as
    /// failure.
    /// </summary>
    public bool isSuccess()
    {
        return this.errorCode == 0 && this.msg.Equals("success");
    }
}
