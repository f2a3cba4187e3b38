/*
 * Drives the aiming reticle, made of a main image and four crosshair images, from a RedicleInfo
 * given to SetInfo. In normal mode, a scale from 0 to 1 interpolates the main image size and all
 * five alphas between the info's limits. Run mode swaps in a fixed-size run sprite and clears the
 * crosshairs. Hide remembers whether the reticle was visible so that Show restores it only in that
 * case.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRedicleController : MonoBehaviour {
    [System.Serializable]
    public class CrossHair {
        public Sprite top;
        public Sprite right;
        public Sprite bottom;
        public Sprite left;

        public bool hasCrossHairs {
            // True if at least one of the four sprites is assigned.
            get { return top != null || right != null || bottom != null || left != null; }
        }

        public void Set(Image chTop, Image chRight, Image chBottom, Image chLeft) {
            chTop.SetSprite(top);
            chRight.SetSprite(right);
            chBottom.SetSprite(bottom);
            chLeft.SetSprite(left);
        }
    }
    [System.Serializable]
    public class RedicleInfo {
        public Sprite mainRedicleSprite;
        public CrossHair crossHairSprite;
        public Sprite runRedicleSprite;

        public float mainRedicleScale = 1f;
        /// <summary>
        /// Main image edge length at scale 0 and at scale 1, and below it the alpha at each end, so
        /// the default reticle grows from 20 to 400 while fading from 1 to 0.5.
        /// </summary>
        public Vector2 redicleSizeLimits = new Vector2(20f, 400f);
        public Vector2 redicleAlphaLimits = new Vector2(1f, 0.5f);

        public float runRedicleSize = 1f;
        public float runRedicleAlpha = 1f;
        
        public bool hasRedicle {
            get { return mainRedicleSprite != null || crossHairSprite.hasCrossHairs; }
        }

        public bool hasRunRedicle {
            get { return runRedicleSprite != null; }
        }

        public void SetNormalMode(Image main, Image chTop, Image chRight, Image chBottom, Image chLeft) {
            main.transform.localScale = Vector3.one * mainRedicleScale;
            main.SetSprite(mainRedicleSprite);
            crossHairSprite.Set(chTop, chRight, chBottom, chLeft);
        }

        public void SetRunMode(Image main, Image chTop, Image chRight, Image chBottom, Image chLeft) {
            // Without a run sprite, the images keep their normal-mode sprites, and SetToRunMode
            // then hides the whole reticle.
            if (runRedicleSprite == null) {
                return;
            }
            // The scale is reset because normal mode may have applied mainRedicleScale; in run
            // mode sizeDelta alone sets the size.
            main.transform.localScale = Vector3.one;
            main.GetComponent<RectTransform>().sizeDelta = Vector2.one * runRedicleSize;
            main.SetSprite(runRedicleSprite);
            chTop.SetSprite(null);
            chRight.SetSprite(null);
            chBottom.SetSprite(null);
            chLeft.SetSprite(null);
        }
    }

    public Image mainImage;
    public Image crossHairTopImage;
    public Image crossHairRightImage;
    public Image crossHairBottomImage;
    public Image crossHairLeftImage;

    public RedicleInfo info;

    bool m_showAfterUnhidden;

    public void Start() {
        // Starts hidden, and SetInfo shows it once it receives info that has a reticle.
        SetActive(false);
    }

    public void SetActive(bool value) {
        if(gameObject.activeSelf != value) { 
            gameObject.SetActive(value);
        }
    }
    public void Show() {
        if(m_showAfterUnhidden) {
            SetActive(true);
        }
    }
    public void Hide() {
        // Calling Hide twice records false the second time, so a following Show leaves the reticle
        // hidden.
        m_showAfterUnhidden = gameObject.activeSelf;
        SetActive(false);
    }

    public void SetInfo(RedicleInfo newInfo) {
        info = newInfo;
        info.SetNormalMode(mainImage, crossHairTopImage, crossHairRightImage, crossHairBottomImage, crossHairLeftImage);
        // Size 0 gives the smallest edge and the alpha at redicleAlphaLimits.x.
        SetSize(0f);
        if (info.hasRedicle) {
            SetActive(true);
            // Fades the main image in from transparent over 0.05 seconds.
            iTween.FadeFrom(mainImage.gameObject, 0f, 0.05f);
        }
    }

    /// <summary>
    /// sizeValue is used only when leaving run mode.
    /// </summary>
    public void SetToRunMode(bool value, float sizeValue = 0f) {
        if(value) { 
            info.SetRunMode(mainImage, 
                            crossHairTopImage, 
                            crossHairRightImage, 
                            crossHairBottomImage, 
                            crossHairLeftImage);
            SetActive(info.hasRunRedicle);
            if (info.hasRunRedicle) {
                SetAlpha(info.runRedicleAlpha);
            }
        } else if (!value) {
            info.SetNormalMode(mainImage, 
                                crossHairTopImage, 
                                crossHairRightImage, 
                                crossHairBottomImage, 
                                crossHairLeftImage);
            SetSize(sizeValue);
            SetActive(info.hasRedicle);
        }
    }

    public void SetSize(float scale) {
        if (info.hasRedicle) {
            // With scale 0.5 and the default limits, the edge is 210 and the alpha 0.75;
            // Mathf.Lerp clamps any scale outside 0 to 1.
            mainImage.GetComponent<RectTransform>().sizeDelta = Vector2.one * Mathf.Lerp(info.redicleSizeLimits.x, info.redicleSizeLimits.y, scale);
            SetAlpha(Mathf.Lerp(info.redicleAlphaLimits.x, info.redicleAlphaLimits.y, scale));
        }
    }

    void SetAlpha(float newAlpha) {
        mainImage.SetAlpha(newAlpha);
        crossHairTopImage.SetAlpha(newAlpha);
        crossHairRightImage.SetAlpha(newAlpha);
        crossHairBottomImage.SetAlpha(newAlpha);
        crossHairLeftImage.SetAlpha(newAlpha);
    }
}
