using UnityEngine;
public class UIWidget : MonoBehaviour { }
public class UILabel : UIWidget { }
public class UISprite : UIWidget { }
public class UITexture : UIWidget { }
public class UIPanel : MonoBehaviour { }
public class UIButton : MonoBehaviour { }
public class UISlider : MonoBehaviour { }
public class UIInput : MonoBehaviour { }
public class UIScrollView : MonoBehaviour { }
public class UICenterOnChild : MonoBehaviour { }
public class UICamera : MonoBehaviour { }
public static class NGUITools { }
public class UITweener : MonoBehaviour { }
public class TweenAlpha : UITweener { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
public class TweenRotation : UITweener { }
public class TweenColor : UITweener { }
public class iTween : MonoBehaviour { }
