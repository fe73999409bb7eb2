/*
 * Keeps the inventory slots. Awake gathers the ItemBox children of itembox_obj in name order, and
 * the OnItemGet overloads fill the first empty one. Other calls mark items used by name, reset tap
 * counts, and track the previously selected box in prevItem so that choosing another box clears
 * the old selection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemManager : Singleton<ItemManager>
{
	public ItemUpScreen ItemUp
	{
		get { return item_upscreen; }
	}
	// Instectorから引っ張ってくるので注意（変数名重複がしているので、しかるべき場所にあるかどうか）

	[SerializeField]
	private Transform itembox_obj = null;

	/// <summary>
	/// Filled only in Awake; every other method loops over it in that order.
	/// </summary>
	private List<ItemBox> itembox_list = new List<ItemBox>();

	private ItemBox prevItem = null;

	public void Init()
	{
	}

	[SerializeField]
	private ItemUpScreen item_upscreen;

	public enum ItemUpScreen
	{
		ON, OFF
	}

	public void IsItemColl(bool isactive)
	{
		itembox_list.ForEach(item =>
			{
				item.GetComponent<Collider2D>().enabled = isactive;
			});
	}

	public void OnItemGet(GameObject obj, GameObject upobj)
	{
		// If every box already holds an item, nothing is stored and nothing signals it; a null obj
		// also adds nothing.
		for(int i = 0; i < itembox_list.Count; i++)
		{
			if(!itembox_list[i].IsItem)
			{
				if(obj != null)
				{
					itembox_list[i].SetItem(obj, upobj);
					break;
				}
			}
		}
	}

	public void OnItemGet(GameObject obj, string upobjname)
	{
		for(int i = 0; i < itembox_list.Count; i++)
		{
			if(!itembox_list[i].IsItem)
			{
				if(obj != null)
				{
					GameObject upobj = UpScreenGroup.GetUpScreenObj(upobjname);
					itembox_list[i].SetItem(obj, upobj);
					break;
				}
			}
		}
	}

	public void OnItemGet(string itemname, string upobjname, bool getsound = true)
	{
		for(int i = 0; i < itembox_list.Count; i++)
		{
			if(!itembox_list[i].IsItem)
			{
				// This overload has no null check, and the up-screen object is looked up only once
				// a free box is found.
				GameObject upobj = UpScreenGroup.GetUpScreenObj(upobjname);
				itembox_list[i].SetItem(itemname, upobj, getsound);
				break;
			}
		}
	}

	// 使われて非表示になるもの
	public void ItemUsed(params string[] itemname)
	{
		for(int i = 0; i < itembox_list.Count; i++)
		{
			for(int j = 0; j < itemname.Length; j++)
			{
				// Every box with a matching name is used, so boxes sharing a name are all
				// affected.
				if(itembox_list[i].ItemName == itemname[j])
				{
					itembox_list[i].ItemUsed();
				}
			}
		}
	}

	// 使われてシーンに現れるもの
	public void ItemUsedToFrame(params string[] itemname)
	{
		for(int i = 0; i < itembox_list.Count; i++)
		{
			for(int j = 0; j < itemname.Length; j++)
			{
				if(itembox_list[i].ItemName == itemname[j])
				{
					itembox_list[i].ItemUsedToFrame();
				}
			}
		}
	}

	// 合成
	public void Synthesis(params string[] itemname)
	{
		ItemUsed(itemname);
	}

	public void ItemActiveCheck(ItemBox nowitem)
	{
		// On the first call prevItem becomes nowitem, and the equality check below then returns.
		if(prevItem == null) { prevItem = nowitem; }
		// 現在選択中と以前選択したものが同じだった場合消えないように

		if(prevItem == nowitem) { return; }

		for(int i = 0; i < itembox_list.Count; i++)
		{
			// 使用開始中に消えちゃうのだけはNGなので
			if(prevItem != null)
			{
				// タップ回数が0以降のアイテムが他をタップした時点で選択アイテムの解除を行う

				if (prevItem == itembox_list[i]
					&& prevItem != nowitem
					&& prevItem.TapCount >= 1)
				{
					// Reached only when prevItem has been tapped at least once; otherwise it stays
					// selected. After the switch prevItem equals nowitem, so this runs at most
					// once per call.
					prevItem.Init();
					prevItem = nowitem;
				}
			}

			// Each box, nowitem included, has its session flag and frame cleared.
			Session.SetBoolean(itembox_list[i].ItemName, false);
			itembox_list[i].IsActiveFrame = false;
		}
	}

	public void ItemInit(ItemBox nowitem)
	{
		if(nowitem == prevItem)
		{
			prevItem.Init();
			prevItem = null;
		}
	}

	// アイテムログオブジェクトのカウントを回数制限がないものに切り替え
	public void ItemCountInit()
	{
		for(int i = 0; i < itembox_list.Count; i++)
		{
			// 制限なしは1タップまらなら解除
			if(itembox_list[i].GetUpCount == ItemBox.UpCount.NoLimit)
			{
				// UpCount values other than NoLimit and Second are left untouched.
				if(itembox_list[i].TapCount >= 1)
				{
					itembox_list[i].Init();
				}
			}

			// 2回制限ありは2タップまらなら解除
			else if(itembox_list[i].GetUpCount == ItemBox.UpCount.Second)
			{
				if(itembox_list[i].TapCount >= 2)
				{
					itembox_list[i].Init();
				}
			}
		}
	}

	void Awake()
	{
		// OrderBy compares names as strings, so a child named "Box10" comes before "Box2".
		foreach(Transform obj in itembox_obj.Cast<Transform>().OrderBy(t => t.name))
		{
			ItemBox itembox = obj.GetComponent<ItemBox>();
			if(itembox != null)
			{
				itembox_list.Add(itembox);
			}
		}
	}
}
