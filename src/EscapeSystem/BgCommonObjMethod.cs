/*
 * Its single method runs whatever delegate is registered under one shared tag.
 */
using UnityEngine;

namespace EscapeSystem
{
	public class BgCommonObjMethod : BaseBgMethod
	{
		public void CommonObj() => ExecutionEvent("共通オブジェクト");
	}
} // namespace EscapeSystem
