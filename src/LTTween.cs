/*
 * Plays a configurable list of LeanTween animations from one component. Each Item chooses a tween
 * kind and mode. RunTween validates the index, the object and the busy state, then dispatches to
 * the matching Use* builder. It then applies easing, delay and start/complete events and stores
 * the returned descriptor on the item. IsTweening and IsGroupTweening read those stored
 * descriptors, so RunAllTween and RunGroup start nothing while an earlier run they cover is still
 * playing. Get finds or adds the component on a target object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LTTween : MonoBehaviour
{
	/// <summary>
	/// The event payload is the Item that started or finished, so one listener can serve every
	/// entry in the list.
	/// </summary>
	[Serializable] public class LTUnityEvent : UnityEvent<Item>
	{ }

	public enum LTTweenType
	{
		Move,
		Alpha,
		Scale,
		Rotate,
		Color,
	}

	/// <summary>
	/// World and Local set absolute targets. AppendWorld and AppendLocal treat _vtValue as an
	/// offset added to the position read when the tween is built.
	/// </summary>
	public enum LTCoordMode
	{
		World,
		Local,
		AppendWorld,
		AppendLocal,
	}

	public enum LTScaleMode
	{
		scale_RectTransform,
		scale_GameObject,
	}
	public enum LTAlphaMode
	{
		alpha_RectTransform,
		alpha_GameObject,
		/// <summary>
		/// UseAlpha handles this value with the same GameObject alpha call as alpha_GameObject.
		/// </summary>
		alphaVertex_GameObject,
		alphaCanvas_CanvasGroup,
		alphaText_RectTransform,
	}

	public enum LTRotateMode
	{
		rotate_RectTransform,
		rotate_GameObject,
		rotateLocal_GameObject,
		rotateAround_GameObject,
		rotateAround_RectTransform,
		rotateAroundLocal_GameObject,
		rotateAroundLocal_RectTransform,
	}

	public enum LTColorMode
	{
		color_GameObject,
		color_RectTransform,
		colorText_RectTransform
	}

	public enum LTVector3Mode
	{
		X,
		Y,
		Z,
		XYZ
	}

	[Serializable]
	public class Item
	{
		/// <summary>
		/// Items sharing this number are started together by RunGroup and checked together by
		/// IsGroupTweening.
		/// </summary>
		public int				_nGroup;
		public GameObject		_gameobject;
		public LeanTweenType	_animType;
		public float			_fTime;
		public float			_fDelay;
		/// <summary>
		/// When false, RunTween refuses to start this item while its previous tween is still
		/// running. When true, a new tween is started on top of the running one.
		/// </summary>
		public bool				_bMoveOnTweening;

		/// <summary>
		/// Holds the descriptor of this item's latest run. RunTween sets it and its completion
		/// callback clears it, so null means never started or already finished. Every busy check
		/// relies on it.
		/// </summary>
		public LTDescr	_ltDescr;

		// Custom Data
		public LTTweenType  _ltType;

		// type:Move, Scale, Rotate
		public  LTVector3Mode _vtMode  = LTVector3Mode.XYZ;
		/// <summary>
		/// Serves as the target for Move, Scale and Rotate, or as the offset in Append move modes.
		/// Single-axis modes read only the matching component. Rotate-around modes use it as the
		/// axis, with _fValue as the angle.
		/// </summary>
		public  Vector3       _vtValue = Vector3.zero;
		// type:Alpha, Rotate
		public  float       _fValue;
		// type:Color
		public LTColorMode  _mode_color;
		public  Color       _clrValue = Color.white;

		public LTCoordMode  _mode_move  = LTCoordMode.AppendLocal;
		public LTAlphaMode  _mode_alpha = LTAlphaMode.alphaCanvas_CanvasGroup;
		public LTScaleMode  _mode_scale = LTScaleMode.scale_GameObject;
		public LTRotateMode _mode_rotate = LTRotateMode.rotateLocal_GameObject;
	};

	[SerializeField] public List<Item>	_lstItems = new List<Item>();
	[SerializeField] public LTUnityEvent _OnStart = new LTUnityEvent();
	[SerializeField] public LTUnityEvent _OnComplete = new LTUnityEvent();

	/// <summary>
	/// Initializes LeanTween before this component requests any tween.
	/// </summary>
	public void Awake()
	{
		LeanTween.init();
	}

	/// <summary>
	/// Returns null when the index is out of range, when the item or its object is null, or when
	/// the item is busy and _bMoveOnTweening is false. It also returns null when the chosen mode
	/// built nothing, for example a RectTransform mode on an object without one.
	/// </summary>
	public LTDescr RunTween(int nIndex)
	{
		if(0 > nIndex || _lstItems.Count <= nIndex) {
			return null;
		}

		LTDescr ltDescr = null;

		Item item = _lstItems[nIndex];
		if(null == item) {
			return null;
		}

		if(null == item._gameobject) {
			return null;
		}

		if(false == item._bMoveOnTweening && IsTweening(nIndex)) {
			return null;
		}

		switch(item._ltType) {
		case LTTween.LTTweenType.Move:		ltDescr = UseMove(item);	break;
		case LTTween.LTTweenType.Alpha:		ltDescr = UseAlpha(item);	break;
		case LTTween.LTTweenType.Scale:		ltDescr = UseScale(item);	break;
		case LTTween.LTTweenType.Rotate:	ltDescr = UseRotate(item);	break;
		case LTTween.LTTweenType.Color:		ltDescr = UseColor(item);	break;
		}

		if(null == ltDescr) {
			return null;
		}

		// Stored so IsTweening and IsGroupTweening can find this run through its unique id.
		item._ltDescr = ltDescr;

		ltDescr
			.setEase(item._animType)
			.setDelay(item._fDelay)
			.setOnComplete(delegate { 
				// Cleared before the listeners, so a listener that restarts this same item keeps
				// the descriptor of the new run.
				item._ltDescr = null;
				if(null != _OnComplete) {
					_OnComplete.Invoke(item);
				}
			})
			.setOnStart(delegate {
				if(null != _OnStart) {
					_OnStart.Invoke(item);
				}
			})
		;

		return ltDescr;
	}

	private LTDescr UseMove(Item item)
	{
		LTDescr ltDescr = null;

		// Picks the call from _mode_move and _vtMode. A combination not listed leaves the result
		// null.
		switch(item._mode_move) {
		case LTCoordMode.World:
			switch(item._vtMode) {
			case LTVector3Mode.X:	ltDescr = LeanTween.moveX(item._gameobject, item._vtValue.x, item._fTime);	break;
			case LTVector3Mode.Y:	ltDescr = LeanTween.moveY(item._gameobject, item._vtValue.y, item._fTime);	break;
			case LTVector3Mode.Z:	ltDescr = LeanTween.moveZ(item._gameobject, item._vtValue.z, item._fTime);	break;
			case LTVector3Mode.XYZ:	ltDescr = LeanTween.move(item._gameobject, item._vtValue, item._fTime);		break;
			}
			break;

		case LTCoordMode.Local:
			switch(item._vtMode) {
			case LTVector3Mode.X:	ltDescr = LeanTween.moveLocalX(item._gameobject, item._vtValue.x, item._fTime);	break;
			case LTVector3Mode.Y:	ltDescr = LeanTween.moveLocalY(item._gameobject, item._vtValue.y, item._fTime);	break;
			case LTVector3Mode.Z:	ltDescr = LeanTween.moveLocalZ(item._gameobject, item._vtValue.z, item._fTime);	break;
			case LTVector3Mode.XYZ:	ltDescr = LeanTween.moveLocal(item._gameobject, item._vtValue, item._fTime);	break;
			}
			break;

		case LTCoordMode.AppendWorld:
			switch(item._vtMode) {
			case LTVector3Mode.X:
				ltDescr = LeanTween.moveX(item._gameobject, item._gameobject.transform.position.x + item._vtValue.x, item._fTime);
				break;
			case LTVector3Mode.Y:
				ltDescr = LeanTween.moveY(item._gameobject, item._gameobject.transform.position.y + item._vtValue.y, item._fTime);
				break;
			case LTVector3Mode.Z:
				ltDescr = LeanTween.moveZ(item._gameobject, item._gameobject.transform.position.z + item._vtValue.z, item._fTime);
				break;
			case LTVector3Mode.XYZ:
				ltDescr = LeanTween.move(item._gameobject, item._gameobject.transform.position + item._vtValue, item._fTime);
				break;
			}
			break;

		// Example: with localPosition.x at 2 and _vtValue.x at 3 in X mode, localPosition.x tweens
		// to 5. The base is read now, so a restart mid-tween with _bMoveOnTweening adds the offset
		// to the partly moved position.
		case LTCoordMode.AppendLocal:
			switch(item._vtMode) {
			case LTVector3Mode.X:
				ltDescr = LeanTween.moveLocalX(item._gameobject, item._gameobject.transform.localPosition.x + item._vtValue.x, item._fTime);
				break;
			case LTVector3Mode.Y:
				ltDescr = LeanTween.moveLocalY(item._gameobject, item._gameobject.transform.localPosition.y + item._vtValue.y, item._fTime);
				break;
			case LTVector3Mode.Z:
				ltDescr = LeanTween.moveLocalZ(item._gameobject, item._gameobject.transform.localPosition.z + item._vtValue.z, item._fTime);
				break;
			case LTVector3Mode.XYZ:
				ltDescr = LeanTween.moveLocal(item._gameobject, item._gameobject.transform.localPosition + item._vtValue, item._fTime);
				break;
			}
			break;
		}

		return ltDescr;
	}

	private LTDescr UseAlpha(Item item)
	{
		LTDescr ltDescr = null;

		// Modes that need a RectTransform or a CanvasGroup return null if the object lacks that
		// component. RunTween then returns null and attaches no callbacks.
		switch(item._mode_alpha) {
		case LTTween.LTAlphaMode.alpha_RectTransform:
			{
				RectTransform rect = item._gameobject.GetComponent<RectTransform>();
				if(null != rect) {
					ltDescr = LeanTween.alpha(rect, item._fValue, item._fTime);
				}
			}
			break;

		case LTTween.LTAlphaMode.alphaText_RectTransform:
			{
				RectTransform rect = item._gameobject.GetComponent<RectTransform>();
				if(null != rect) {
					ltDescr = LeanTween.alphaText(rect, item._fValue, item._fTime);
				}
			}
			break;

		case LTTween.LTAlphaMode.alpha_GameObject:
		case LTTween.LTAlphaMode.alphaVertex_GameObject:
			ltDescr = LeanTween.alpha(item._gameobject, item._fValue, item._fTime);
			break;

		case LTTween.LTAlphaMode.alphaCanvas_CanvasGroup:
			{
				CanvasGroup canvasGroup = item._gameobject.GetComponent<CanvasGroup>();
				if(null != canvasGroup) {
					ltDescr = LeanTween.alphaCanvas(canvasGroup, item._fValue, item._fTime);
				}
			}
			break;
		}

		return ltDescr;
	}

	private LTDescr UseScale(Item item)
	{
		LTDescr ltDescr = null;

		switch(item._mode_scale) {
		// The RectTransform scale mode always uses the full vector and ignores _vtMode.
		case LTTween.LTScaleMode.scale_RectTransform:
			{
				RectTransform rect = item._gameobject.GetComponent<RectTransform>();
				if(null != rect) {
					ltDescr = LeanTween.scale(rect, item._vtValue, item._fTime);
				}
			}
			break;

		case LTTween.LTScaleMode.scale_GameObject:
			switch(item._vtMode) {
			case LTVector3Mode.X:
				ltDescr = LeanTween.scaleX(item._gameobject, item._vtValue.x, item._fTime);
				break;
			case LTVector3Mode.Y:
				ltDescr = LeanTween.scaleY(item._gameobject, item._vtValue.y, item._fTime);
				break;
			case LTVector3Mode.Z:
				ltDescr = LeanTween.scaleZ(item._gameobject, item._vtValue.z, item._fTime);
				break;
			case LTVector3Mode.XYZ:
				ltDescr = LeanTween.scale(item._gameobject, item._vtValue, item._fTime);
				break;
			}
			break;
		}

		return ltDescr;
	}

	/// <summary>
	/// Only rotate_GameObject honors _vtMode. rotate_RectTransform takes just _vtValue.z as its
	/// angle. This builder is public, unlike the others, so calling it directly skips RunTween's
	/// checks, callbacks and descriptor tracking.
	/// </summary>
	public LTDescr UseRotate(Item item)
	{
		LTDescr	ltDescr  = null;

		RectTransform rect = null;

		switch(item._mode_rotate) {
		case LTTween.LTRotateMode.rotate_RectTransform:
			rect = item._gameobject.GetComponent<RectTransform>();
			if(null != rect) {
				ltDescr = LeanTween.rotate(rect, item._vtValue.z, item._fTime);
			}
			break;

		case LTTween.LTRotateMode.rotate_GameObject:
			switch(item._vtMode) {
			case LTVector3Mode.X:
				ltDescr = LeanTween.rotateX(item._gameobject, item._vtValue.x, item._fTime);
				break;
			case LTVector3Mode.Y:
				ltDescr = LeanTween.rotateY(item._gameobject, item._vtValue.y, item._fTime);
				break;
			case LTVector3Mode.Z:
				ltDescr = LeanTween.rotateZ(item._gameobject, item._vtValue.z, item._fTime);
				break;
			case LTVector3Mode.XYZ:
				ltDescr = LeanTween.rotate(item._gameobject, item._vtValue, item._fTime);
				break;
			}
			break;

		case LTTween.LTRotateMode.rotateLocal_GameObject:
			ltDescr = LeanTween.rotateLocal(item._gameobject, item._vtValue, item._fTime);
			break;

		case LTTween.LTRotateMode.rotateAround_GameObject:
			ltDescr = LeanTween.rotateAround(item._gameobject, item._vtValue, item._fValue, item._fTime);
			break;

		case LTTween.LTRotateMode.rotateAround_RectTransform:
			rect = item._gameobject.GetComponent<RectTransform>();
			if(null != rect) {
				ltDescr = LeanTween.rotateAround(rect, item._vtValue, item._fValue, item._fTime);
			}
			break;

		case LTTween.LTRotateMode.rotateAroundLocal_GameObject:
			ltDescr = LeanTween.rotateAroundLocal(item._gameobject, item._vtValue, item._fValue, item._fTime);
			break;

		case LTTween.LTRotateMode.rotateAroundLocal_RectTransform:
			rect = item._gameobject.GetComponent<RectTransform>();
			if(null != rect) {
				ltDescr = LeanTween.rotateAroundLocal(rect, item._vtValue, item._fValue, item._fTime);
			}
			break;
		}

		return ltDescr;
	}

	/// <summary>
	/// Tweens toward _clrValue. The RectTransform modes return null when that component is missing.
	/// </summary>
	private LTDescr UseColor(Item item)
	{
		LTDescr ltDescr = null;

		RectTransform rect = null;

		switch(item._mode_color) {
		case LTColorMode.color_GameObject:
			ltDescr = LeanTween.color(item._gameobject, item._clrValue, item._fTime);
			break;

		case LTColorMode.color_RectTransform:
			rect = item._gameobject.GetComponent<RectTransform>();
			if(null != rect) {
				ltDescr = LeanTween.color(rect, item._clrValue, item._fTime);
			}
			break;

		case LTColorMode.colorText_RectTransform:
			rect = item._gameobject.GetComponent<RectTransform>();
			if(null != rect) {
				ltDescr = LeanTween.colorText(rect, item._clrValue, item._fTime);
			}
			break;
		}

		return ltDescr;
	}

	/// <summary>
	/// 新規または設定済みの LTTween を返す.
	/// </summary>
	/// <param name="target">The object that is going to be animated.</param>
	/// <returns>LTTween.</returns>
	static public LTTween Get(GameObject target)
	{
		// Reuses an existing LTTween on the target so repeated calls share one item list.
		// Otherwise it adds a fresh component with an empty list.
		LTTween ltTween = target.GetComponent<LTTween>();
		if(null == ltTween) {
			ltTween = target.AddComponent<LTTween>();
		}
		return ltTween;
	}

	/// <summary>
	/// 全てのアニメーションを再生する.
	/// </summary>
	public void RunAllTween()
	{
		// 動作中のアニメがあるときは動かさない.
		if(true == IsTweening()) {
			return;
		}

		// Items start in list order, and each still passes through RunTween's checks. Items whose
		// object is missing, or whose mode finds no component, are skipped without notice.
		int nSize = _lstItems.Count;
		for(int nIndex = 0; nSize > nIndex; nIndex++) {
			if(null != _lstItems[nIndex]) {
				RunTween(nIndex);
			}
		}
	}

	/// <summary>
	/// Starts every item whose _nGroup equals nGroup, unless an item of that group is still
	/// running. Other groups are not consulted.
	/// </summary>
	public void RunGroup(int nGroup)
	{
		// 動作中のアニメがあるときは動かさない.
		if(true == IsGroupTweening(nGroup)) {
			return;
		}

		int nSize = _lstItems.Count;
		for(int nIndex = 0; nSize > nIndex; nIndex++) {
			Item itemData = _lstItems[nIndex];
			if(null == itemData) {
				continue;
			}

			if(nGroup != itemData._nGroup) {
				continue;
			}

			RunTween(nIndex);
		}
	}

	/// <summary>
	/// 指定グループのアニメーション中か確認
	/// </summary>
	public bool IsGroupTweening(int nGroup)
	{
		// Returns true at the first item of the group whose stored descriptor LeanTween still
		// reports as running. Items never started, or already completed, are skipped.
		bool bTweening = false;

		foreach(Item itemData in _lstItems)
		{
			if(null == itemData) {
				continue;
			}

			if(null == itemData._ltDescr) {
				continue;
			}

			if(nGroup != itemData._nGroup) {
				continue;
			}

			bTweening = LeanTween.isTweening(itemData._ltDescr.uniqueId);
			if(true == bTweening) {
				break;
			}
		}

		return bTweening;
	}

	/// <summary>
	/// 動作中か確認
	/// </summary>
	public bool IsTweening()
	{
		// Same scan as IsGroupTweening without the group filter. An empty list returns false.
		bool bTweening = false;

		foreach(Item itemData in _lstItems)
		{
			if(null == itemData) {
				continue;
			}

			if(null == itemData._ltDescr) {
				continue;
			}

			bTweening = LeanTween.isTweening(itemData._ltDescr.uniqueId);
			if(true == bTweening) {
				break;
			}
		}

		return bTweening;
	}

	/// <summary>
	/// Used by RunTween for the per-item busy check. Out-of-range indices and empty slots count as
	/// idle.
	/// </summary>
	public bool IsTweening(int nIndex)
	{
		if(0 > nIndex || _lstItems.Count <= nIndex) {
			return false;
		}

		Item itemData = _lstItems[nIndex];
		if(null == itemData) {
			return false;
		}

		if(null == itemData._ltDescr) {
			return false;
		}

		return LeanTween.isTweening(itemData._ltDescr.uniqueId);
	}
}
