/*
 * Shows the cost and success rate of raising a weapon's enchant level by one, and runs the
 * attempt. WeaponEnchantPopupData carries the weapon and the inventory layer to refresh
 * afterwards. SetPopupInfo stores it and calls Refresh, which hides the pooled MaterialCell rows
 * and shows one per required material or item. onClick passes the ticket choice to the weapon's
 * onEnchant and blocks further clicks through m_validEnchant. It settles the outcome after the
 * ready animation, or opens shop prompts when materials or currency run short. The ticket toggle
 * forces a 100 percent rate and is cleared whenever cash can't cover its price.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponEnchantPopupData : PopupData {
    public Weapon weapon;
    public InventoryWeaponLayer layer;
    public WeaponEnchantPopupData(Weapon weapon, InventoryWeaponLayer layer) {
        this.weapon = weapon;
        this.layer = layer;
    }
}

public class WeaponEnchantPopup : PopupUI {
    public GameObject m_layer;
    public WeaponInfoUI m_weaponInfoUI;
    public UIGrid m_gird;
    public GameObject m_listItemObject;
    public UILabel m_buttonLabel;
    public Spine.Unity.SkeletonAnimation m_effectSpine;
    public Spine.Unity.SkeletonAnimation m_readyEffectSpine;
    public Spine.Unity.SkeletonAnimation m_failSpine;
    public UILabel m_rateLabel;
    public UILabel m_priceLabel;
    [Header("Enchant Ticket")]
    public Spine.Unity.SkeletonAnimation m_enchantTicketBGSpine;
    public UISprite m_enchantTicketCheckBoxSprite;
    public UILabel m_enchantTicketPriceLabel;
    /// <summary>
    /// Whether the paid ticket is applied; it persists across Refresh calls unless cash falls below
    /// the ticket price for the next level.
    /// </summary>
    private bool m_isEnchantTicket = false;
    private WeaponEnchantPopupData m_popupData;
    /// <summary>
    /// Click gate: set false when an attempt starts, and set back to true only in the
    /// ready-animation callback or when a shop prompt or shop popup closes, so onClick ignores
    /// clicks while a result is pending.
    /// </summary>
    private bool m_validEnchant = true;
    /// <summary>
    /// Pool of instantiated rows; rows are hidden rather than destroyed, and a hidden row is reused
    /// before a new one is made.
    /// </summary>
    private List<MaterialCell> m_cells = new List<MaterialCell>();
    
    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null) {
        m_popupData = popupData as WeaponEnchantPopupData;
        Refresh();
        // Effect spines render one step above the popup's LowDepth so they draw over its widgets.
        Util.SetSpineDepth(m_effectSpine, LowDepth + 1);
        Util.SetSpineDepth(m_readyEffectSpine, LowDepth + 1);
        Util.SetSpineDepth(m_failSpine, LowDepth + 1);
        Util.SetSpineDepth(m_enchantTicketBGSpine, LowDepth + 1);
        
        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
    public override void Refresh() {
        base.Refresh();
        
        // Hiding every pooled row first keeps rows left over from a previous level or weapon
        // hidden when fewer are needed now.
        clearCells();
        
        if (m_popupData) {
            if (m_weaponInfoUI) {
                m_weaponInfoUI.Show(m_popupData.weapon);
            }
            
            if (m_popupData.weapon.isMaxEnchant && m_buttonLabel) {
                m_buttonLabel.text = "MAX";
            }
            
            // Index i pairs EnchantMaterialIDs with EnchantMaterialCounts by position. The table
            // gets the 1-based slot, the level being attempted and the base count, and rows with a
            // count of zero or less are left out.
            for (int i = 0; i < m_popupData.weapon.WeaponData.EnchantMaterialIDs.Length; i++) {
                MaterialData materialData = MaterialTable.GetData(m_popupData.weapon.WeaponData.EnchantMaterialIDs[i]);
                if (materialData) {
                    int count = WeaponEnchantTable.GetMaterialCount(i + 1, m_popupData.weapon.Enchant + 1, m_popupData.weapon.WeaponData.EnchantMaterialCounts[i]);
                    if (0 < count) {
                        MaterialCell cell = getCacheMaterialCell();
                        
                        if (cell) {
                            cell.Show(materialData, count);
                        }
                    }
                }
            }
            
            // Items follow the same rule with EnchantItemValues, and take pooled rows after the
            // material rows.
            for (int i = 0; i < m_popupData.weapon.WeaponData.EnchantItemIDs.Length; i++) {
                ItemData itemData = ItemTable.GetData(m_popupData.weapon.WeaponData.EnchantItemIDs[i]);
                if (itemData) {
                    int count = WeaponEnchantTable.GetItemCount(i + 1, m_popupData.weapon.Enchant + 1, m_popupData.weapon.WeaponData.EnchantItemValues[i]);
                    if (0 < count) {
                        MaterialCell cell = getCacheMaterialCell();
                        
                        if (cell) {
                            cell.Show(itemData, count);
                        }
                    }
                }
            }
            
            // Price, rate and ticket values all come from the entry for the level being attempted,
            // Enchant + 1; if there is none, these labels keep their old text and the rate label
            // is hidden below.
            WeaponEnchantData enchantData = WeaponEnchantTable.GetData(m_popupData.weapon.Enchant + 1);
            if (enchantData) {
                if (m_priceLabel) {
                    m_priceLabel.text = string.Format("{0}", enchantData.GetEnchantPrice(m_popupData.weapon.WeaponData.EnchantPrice));
                }
                
                // When cash can't pay for the ticket, the toggle is turned off and the checkbox
                // redrawn before the rate is shown, so the rate never assumes an unaffordable
                // ticket.
                if (Wealth.Instance.Cash < enchantData.EnchantTicketPrice) {
                    m_isEnchantTicket = false;
                    updateEnchantTicketCheckBox();
                }
                
                if (m_rateLabel) {
                    // With the ticket the rate reads 100; otherwise it is the level rate times the
                    // weapon's rate times 100, e.g. 0.5 × 0.8 × 100 = 40.
                    m_rateLabel.text = string.Format(LangPack.Get("WeaponEnchantRateDesc"), m_isEnchantTicket ? 100 : enchantData.EnchantRate * m_popupData.weapon.WeaponData.EnchantRate * 100);
                }
                
                if (m_enchantTicketPriceLabel) {
                    m_enchantTicketPriceLabel.text = string.Format("{0}", enchantData.EnchantTicketPrice);
                }
            }
            
            if (m_rateLabel) {
                // Uses the Unity object's implicit bool, so the rate label shows only when data
                // for the next level exists.
                m_rateLabel.cachedGameObject.SetActive(enchantData);
            }
            
            if (m_gird) {
                // Lays out the grid's children again after rows were shown or hidden.
                m_gird.Reposition();
            }
        }
    }
    
    
    /// <summary>
    /// Instantiates the row prefab under the grid at unit scale and gives it NGUI colour formats
    /// for the two counts, the lack format colouring the first value red. Returns null without
    /// adding to the pool when the prefab, the grid or the MaterialCell component is missing.
    /// </summary>
    MaterialCell createMaterialCell() {
        if (m_listItemObject && m_gird) {      
            GameObject listItem = Instantiate(m_listItemObject);
            MaterialCell listItemComponent = listItem.GetComponent<MaterialCell>();
            
            if (listItemComponent) {
                listItemComponent.cacheTransform.parent = m_gird.transform;
                listItemComponent.cacheTransform.localScale = Vector3.one;
                listItemComponent.SetNormalString("[0452e8]{0}[-][000000] / {1}[-]");
                listItemComponent.SetLackString("[ff0000]{0}[-][000000] / {1}[-]");

                m_cells.Add(listItemComponent);
                return listItemComponent;
            }
        }
        
        return null;
    }
    /// <summary>
    /// Returns the first pooled row whose status is Hide, so rows must be hidden through clearCells
    /// before filling or every call creates a new row.
    /// </summary>
    MaterialCell getCacheMaterialCell() {
        for (int i = 0; i < m_cells.Count; i++) {
            if (m_cells[i].status == MaterialCell.Status.Hide) {
                return m_cells[i];
            }
        }
        
        return createMaterialCell();
    }
    void clearCells() {
        for (int i = 0; i < m_cells.Count; i++) {
            m_cells[i].Hide();
        }
    }
    
    /// <summary>
    /// Schedules showLayer by name through Invoke with zero delay instead of calling it directly;
    /// the string must match the method name.
    /// </summary>
    public void finishedTweenWidth() {
        Invoke("showLayer", 0f);
    }
    
    void showLayer() {
        if (m_layer) {
            m_layer.SetActive(true);
        }
    }
    
    void showEffect() {
        if (m_effectSpine != null) {
            m_effectSpine.gameObject.SetActive(true);
            // Re-initializes the skeleton before the one-shot animation is set, so each play
            // starts over.
            m_effectSpine.Initialize(true);
            m_effectSpine.state.SetAnimation(0, "sword", false);
        }
    }
    
    void showFailEffect() {
        if (m_failSpine != null) {
            m_failSpine.gameObject.SetActive(true);
            m_failSpine.Initialize(true);
            m_failSpine.state.SetAnimation(0, "animation", false);
        }
    }
    
    /// <summary>
    /// Plays the ready sound and animation; finishedCallback runs only through the spine's Complete
    /// event, so it depends on m_readyEffectSpine being assigned.
    /// </summary>
    void showReadyEffect(Action finishedCallback) {
        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "making_ready", false);
        if (m_readyEffectSpine != null) {
            m_readyEffectSpine.gameObject.SetActive(true);
            m_readyEffectSpine.Initialize(true);
            // The handler is registered before SetAnimation so the completion of this play is
            // caught.
            m_readyEffectSpine.state.Complete += delegate(Spine.TrackEntry trackEntry) {
                Debug.Log("Finished Ready Spine");
                if (finishedCallback != null) {
                    finishedCallback();
                }
            };
            m_readyEffectSpine.state.SetAnimation(0, "animation", false);
        }
    }
    
    void updateEnchantTicketCheckBox() {
        if (m_enchantTicketCheckBoxSprite) {
            m_enchantTicketCheckBoxSprite.spriteName = m_isEnchantTicket ? "checkbox_on" : "checkbox_off";
        }
    }
    
    public void onClick() {
        Debug.Log("onClick");
        // Ignored while an earlier attempt or a shop prompt is pending.
        if (m_validEnchant && m_popupData && m_popupData.weapon) {
            WeaponEnchantData enchantData = WeaponEnchantTable.GetData(m_popupData.weapon.Enchant + 1);
            m_validEnchant = false;
            // The weapon gets a rate of 1 and the ticket price when the ticket is on, otherwise 0
            // and 0, and reports the outcome as a WeaponEnchantResult.
            WeaponEnchantResult result = m_popupData.weapon.onEnchant(m_isEnchantTicket ? 1f : 0f, (m_isEnchantTicket && enchantData) ? enchantData.EnchantTicketPrice : 0);
            // Results with an integer value from 0 to 4 wait for the ready animation and are
            // settled inside its callback; LackMaterial and LackWealth are handled in the branches
            // below.
            if ((int)result >= 0 && (int)result <= 4) {
                if (result == WeaponEnchantResult.Succeed) {
                    // The collection check runs at once on success, before the animation finishes.
                    DH_Singleton<CollectManager>.Instance.CheckWeapon(m_popupData.weapon);
                }
                showReadyEffect(delegate {
                    m_validEnchant = true;

                    // Success plays the sound and effect, then rebuilds this popup and the
                    // inventory layer so the new level's costs show.
                    if (result == WeaponEnchantResult.Succeed) {
                        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, SoundManager.effectSoundName.use_item.ToString(), false);
                        showEffect();
                        clearCells();
                        Refresh();

                        if (m_popupData && m_popupData.layer) {
                            m_popupData.layer.Refresh();
                        }
                    }
                    else if (result == WeaponEnchantResult.Destroy) {
                        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "die", false);
                        // An Indestructible weapon survives a Destroy result and is only
                        // refreshed.
                        if (m_popupData.weapon.WeaponData.Indestructible) {
                            clearCells();
                            Refresh();
                            
                            if (m_popupData && m_popupData.layer) {
                                m_popupData.layer.Refresh();
                            }
                        }
                        else {
                            // Otherwise the weapon leaves the inventory, the popup closes and a
                            // message is shown; the layer then selects its first weapon because
                            // the one shown is gone.
                            DH_Singleton<InventoryManager>.Instance.DestroyWeapon(m_popupData.weapon);
                            m_popupData.weapon = null;
                            
                            base.HideUI();

                            CommonMessagePopupData commonPopupData = new CommonMessagePopupData("DESTROYED", LangPack.Get("EnchantFail"));
                            PopupUI.ShowPopup(PopupType.CommonMessagePopup, commonPopupData);
                            
                            if (m_popupData && m_popupData.layer) {
                                m_popupData.layer.RefreshSelectFirstWeapon();
                                m_popupData.layer.RefreshScrollView();
                            }
                        }
                    }
                    else {
                        // Any other result in the range counts as a failure: the fail effect
                        // plays, followed by the same refreshes.
                        showFailEffect();
                        clearCells();
                        Refresh();
                        
                        if (m_popupData && m_popupData.layer) {
                            m_popupData.layer.Refresh();
                        }
                    }
                });
            }
            else if (result == WeaponEnchantResult.LackMaterial) {
                SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "btn_fail", false);
                ShopInducePopupData shopInducePopupData = new ShopInducePopupData("WARNING", LangPack.Get("LackMaterial"));
         
                // Confirming the prompt opens the shop on the Dia tab; when the shop closes, costs
                // are recomputed and clicks re-enabled. Closing the prompt itself also re-enables
                // clicks.
                PopupUI popupShopInduce = PopupUI.ShowPopup(PopupType.ShopInducePopup, shopInducePopupData, delegate() {
                    ShopPopupData shopPopupData = new ShopPopupData(ShopPopup.ShopTabMenu.Dia);
                    PopupUI popupShop = SMUser.Instance.ShowShopPopup(shopPopupData);

                    popupShop.onDestoryCallback = delegate() {
                        Refresh();
                        m_validEnchant = true;
                        SMUser.Instance.DestoryShopPopup();
                    };
                });
                popupShopInduce.onDestoryCallback = delegate() {
                    m_validEnchant = true;
                };
                
            }
            else if (result == WeaponEnchantResult.LackWealth) {
                SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "btn_fail", false);
                // Same flow for lacking wealth, opening the Gold tab instead.
                ShopInducePopupData shopInducePopupData = new ShopInducePopupData("WARNING", LangPack.Get("LackGold"));

                PopupUI popupShopInduce = PopupUI.ShowPopup(PopupType.ShopInducePopup, shopInducePopupData, delegate() {
                    ShopPopupData shopPopupData = new ShopPopupData(ShopPopup.ShopTabMenu.Gold);
                    PopupUI popupShop = SMUser.Instance.ShowShopPopup(shopPopupData);

                    popupShop.onDestoryCallback = delegate() {
                        Refresh();
                        m_validEnchant = true;
                        SMUser.Instance.DestoryShopPopup();
                    };
                });
                popupShopInduce.onDestoryCallback = delegate() {
                    m_validEnchant = true;
                };
            }
        }
    }
    
    /// <summary>
    /// Toggles the ticket only when cash covers the next level's ticket price, then redraws the
    /// checkbox and recomputes the rate; otherwise it offers the Dia shop and leaves the toggle
    /// unchanged.
    /// </summary>
    public void onClickEnchantTicket() {
        SoundManager.instance.PlayUISound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString(), false);
        if (m_popupData && m_popupData.weapon) {
            WeaponEnchantData enchantData = WeaponEnchantTable.GetData(m_popupData.weapon.Enchant + 1);
            if (enchantData) {
                if (Wealth.Instance.Cash >= enchantData.EnchantTicketPrice) {
                    m_isEnchantTicket = !m_isEnchantTicket;
                    updateEnchantTicketCheckBox();
                    Refresh();
                }
                else {
                    SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "btn_fail", false);
                    ShopInducePopupData popupInduceData = new ShopInducePopupData("WARNING", LangPack.Get("LackDia"));
                    PopupUI.ShowPopup(PopupType.ShopInducePopup, popupInduceData, delegate() {
                        ShopPopupData shopPopupData = new ShopPopupData(ShopPopup.ShopTabMenu.Dia);
                        PopupUI popup = SMUser.Instance.ShowShopPopup(shopPopupData);
                        popup.onDestoryCallback = delegate() {
                            // Recomputes labels after a possible purchase; the toggle stays off
                            // until it is clicked again.
                            Refresh();
                            SMUser.Instance.DestoryShopPopup();
                        };
                    });
                }
            }
        }
    }
    
    public void onClickHelp() {
        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString(), false);
        HelpPopupData helpData = new HelpPopupData(LangPack.Get("Help_2"));               
        PopupUI.ShowPopup(PopupType.HelpPopup, helpData);
    }
}
