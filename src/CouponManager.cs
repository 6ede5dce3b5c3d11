/*
 * Redeems coupon codes at most once per coupon type by keeping a map from type to a used flag in
 * cloud saved data. Use checks the code and its date window against server time, loads the map
 * through LoadCloud, marks the type as used and writes the map back through SaveCloud. The reward
 * pool is granted only after that save succeeds. Save and load both need a game service sign-in;
 * when the player is not connected they start one and finish from the connect or disconnect
 * handlers. Each kind of operation keeps one callback field, so a second call made before the
 * first completes replaces the earlier callback.
 */
using UnityEngine;
using System.Collections.Generic;
using SA.Common.Pattern;
using System;

public class CouponManager : DH_Singleton<CouponManager>
{
    /// <summary>
    /// Maps coupon type to whether it has been redeemed. LoadCouponData fills it and SaveCouponData
    /// writes it out.
    /// </summary>
    private Dictionary<int, bool> m_couponDict = new Dictionary<int, bool>();
    /// <summary>
    /// Kept in a field because the result arrives later, from onSaveConnected, onSaveDisconnected
    /// or the CloudManager save callback.
    /// </summary>
    private Action<bool> m_saveFinishedCallback;
    private Action<bool> m_loadFinishedCallback;

    public void Use( string s ,  Action<CouponResult> resultCallback )
    {
        CouponData couponData = CouponTable.GetData(s);
        if (couponData) {

            //현재 시간이 유효기간에 있는가
            System.DateTime serverTime = SMWWW.instance.GetServerTime();
            // Both bounds are exclusive, so a coupon is rejected at exactly its StartDate or
            // EndDate. If the server time is DateTime.MinValue, the first test fails and the
            // coupon reports CouponErrorDate.
            if (couponData.StartDate < serverTime && serverTime < couponData.EndDate) {

                //있으면 클라우드에서 저장데이터가져온다
                //또한 버튼 누르는 도중에 보상 지급되면 안되니까 버튼 비활성화 시킨다.
                CommonIndicatorManager.Show();
                LoadCloud(delegate(bool isLoadSuccess) {
                    CommonIndicatorManager.Hide(1);

                    if (isLoadSuccess) {

                        //이미 성공한 쿠폰인지 체크
                        if (m_couponDict.ContainsKey(couponData.Type) && m_couponDict[couponData.Type]) {
                            if (resultCallback != null) {
                                resultCallback(CouponResult.CouponSuccessAlready);
                            }
                        } else {

                            //쿠폰 써짐을 로컬에 저장
                            //항상 최근에 입력받은 쿠폰타입 id 로 덮어씌운다
                            if (m_couponDict.ContainsKey(couponData.Type)) {
                                m_couponDict[couponData.Type] = true;
                            } else {
                                m_couponDict.Add(couponData.Type, true);
                            }

                            //클라우드 저장
                            CommonIndicatorManager.Show();
                            // The reward is granted only inside this callback. A failed save
                            // reports PleaseCheckInternet with no reward, and the type stays
                            // marked true in memory until the next load clears the map.
                            SaveCloud(delegate(bool isSaveSuccess) {
                                CommonIndicatorManager.Hide(1);

                                if (isSaveSuccess) {
                                    //보상해줌
                                    var rewardPool = RewardPoolTable.GetData(couponData.RewardID);
                                    if (rewardPool) {
                                        SMUser.Instance.GainReward(rewardPool);
                                    }

                                    if (resultCallback != null) {
                                        resultCallback(CouponResult.CouponSuccess);
                                    }
                                } else {
                                    if (resultCallback != null) {
                                        resultCallback(CouponResult.PleaseCheckInternet);
                                    }
                                }
                            });
                        }
                    } else {
                        if (resultCallback != null) {
                            resultCallback(CouponResult.PleaseCheckInternet);
                        }
                    }
                });
            } else {
                if (resultCallback != null) {
                    resultCallback(CouponResult.CouponErrorDate);
                }
            }
        }
        //없으면 실패 메세지 
        else {
            if (resultCallback != null) {
                resultCallback(CouponResult.CouponErrorNumber);
            }
        }

    }

    //세이브
    public void SaveCloud(Action<bool> finishedCallback )
    {
        m_saveFinishedCallback = finishedCallback;

        Debug.Log("onClickSave");
        CommonIndicatorManager.Show();
        // When already signed in, the indicator shown just above is hidden and the save goes
        // straight to CloudManager.
        if (Singleton<UM_GameServiceManager>.Instance.IsConnected) {
            CommonIndicatorManager.Hide(1);
            SaveData();
        } else {
            // On iPhone no sign-in is attempted. The player sees a notice instead, and this path
            // does not call finishedCallback.
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                Singleton<UM_GameServiceManager>.Instance.Connect();
                // Handlers are added on each unconnected attempt; whichever of connect or
                // disconnect comes first removes both.
                UM_GameServiceManager.OnPlayerConnected += onSaveConnected;
                UM_GameServiceManager.OnPlayerDisconnected += onSaveDisconnected;
            } else {
                CommonIndicatorManager.Hide(1);
                CommonMessagePopupData popupData = new CommonMessagePopupData("Notice", LangPack.Get("IosGameCenterConnectError"), UIWidget.Pivot.Center );
                PopupUI.ShowPopup(PopupType.CommonMessagePopup, popupData, null, null);
            }
        }
    }

    void onSaveConnected()
    {
        CommonIndicatorManager.Hide(1);
        UM_GameServiceManager.OnPlayerConnected -= onSaveConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= onSaveDisconnected;

        SaveData();
    }

    void SaveData()
    {
        CommonIndicatorManager.Show();
        // SaveCouponData serializes the map at the moment of this call, so any change made while
        // waiting for sign-in is included.
        Singleton<CloudManager>.Instance.SaveData(CloudManager.DataType.Coupon, SaveCouponData(),
            delegate (bool isSuccess, string data) {
            CommonIndicatorManager.Hide(1);

            if (m_saveFinishedCallback != null) {
                m_saveFinishedCallback(isSuccess);
            }
        });
    }

    public void LoadCloud(Action<bool> finishedCallback) {
        m_loadFinishedCallback = finishedCallback;
        Debug.Log("onClickLoad");
        CommonIndicatorManager.Show();
        if (Singleton<UM_GameServiceManager>.Instance.IsConnected) {
            CommonIndicatorManager.Hide(1);

            LoadData();
        } else {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                Singleton<UM_GameServiceManager>.Instance.Connect();
                UM_GameServiceManager.OnPlayerConnected += onLoadConnected;
                UM_GameServiceManager.OnPlayerDisconnected += onLoadDisconnected;
            } else {
                CommonIndicatorManager.Hide(1);
                CommonMessagePopupData popupData = new CommonMessagePopupData("Notice", LangPack.Get("IosGameCenterConnectError"), UIWidget.Pivot.Center);
                PopupUI.ShowPopup(PopupType.CommonMessagePopup, popupData, null, null);
            }
        }
    }

    /// <summary>
    /// Shared by both disconnect handlers; it only hides the indicator.
    /// </summary>
    void UM_GameServiceManager_OnPlayerDisconnected()
    {
        CommonIndicatorManager.Hide(1);
    }

    // A sign-in that fails ends the pending save or load as failed.
    void onSaveDisconnected()
    {
        UM_GameServiceManager_OnPlayerDisconnected();
        UM_GameServiceManager.OnPlayerConnected -= onSaveConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= onSaveDisconnected;

        if (m_saveFinishedCallback != null) {
            m_saveFinishedCallback(false);
        }
    }

    void onLoadDisconnected()
    {
        UM_GameServiceManager_OnPlayerDisconnected();
        UM_GameServiceManager.OnPlayerConnected -= onLoadConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= onLoadDisconnected;

        if (m_loadFinishedCallback != null) {
            m_loadFinishedCallback(false);
        }
    }

    void onLoadConnected()
    {
        CommonIndicatorManager.Hide(1);
        UM_GameServiceManager.OnPlayerConnected -= onLoadConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= onLoadDisconnected;

        LoadData();
    }

    void LoadData()
    {
        CommonIndicatorManager.Show();
        Singleton<CloudManager>.Instance.LoadData(CloudManager.DataType.Coupon, delegate (bool isSuccess, string str) {
            CommonIndicatorManager.Hide(1);
            
            // The map is cleared even when the load fails, so after a failed load no coupon is
            // marked as used in memory.
            m_couponDict.Clear();
            if (isSuccess) {
                LoadCouponData(str);
            }

            // A missing snapshot arrives as this string and counts as success with an empty map,
            // so the first coupon can still be redeemed.
            if (str.Equals("loadData_NotFound")) { //최초로드시

                if (m_loadFinishedCallback != null) {
                    m_loadFinishedCallback(true);
                }
            } else {
                if (m_loadFinishedCallback != null) {
                    m_loadFinishedCallback(isSuccess);
                }
            }
        });
    }

    public void Delete()
    {
        // Deletes the Google Play saved-game snapshot named by the enum name of the Coupon data
        // type.
        Singleton<GooglePlaySavedGamesManager>.Instance.DeleteSpanshotByName(CloudManager.DataType.Coupon.ToString());
    }

    public void LoadCouponData( string json )
    {
        m_couponDict.Clear();
        // A string of length 0 or 1 is treated as no data and leaves the map empty.
        if (1 < json.Length) {

            json = Util.Decrypt(json);
            var list = MiniJSON.Json.Deserialize(json) as List<object>;
            if (list != null) {

                foreach (Dictionary<string, object> dic in list) {

                    // MiniJSON returns whole numbers as long, so the value is unboxed as long
                    // before it is narrowed to int. A duplicate ID makes Dictionary.Add throw.
                    int index = (int)(long)dic["ID"];
                    bool value = (bool)dic["Value"];
                    m_couponDict.Add(index, value);
                }
            }
        }
    }

    /// <summary>
    /// Produces an encrypted JSON array of objects with ID and Value keys. LoadCouponData reverses
    /// this by decrypting the string before it parses it.
    /// </summary>
    public string SaveCouponData()
    {
        var list = new List<Dictionary<string, object>>();

        foreach (var pair in m_couponDict) {

            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("ID", pair.Key);
            dic.Add("Value", pair.Value);
            list.Add(dic);
        }

        var str = MiniJSON.Json.Serialize(list);
        return Util.Encrypt(str);
    }
}
