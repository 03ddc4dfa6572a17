/*
 * Static helpers for Unity and NGUI objects: depth-first search of a hierarchy by name, bone
 * lookup that falls back to the root, cloning a template under a parent, tween restarts, layer
 * changes and string clean-up. It also saves objects to PlayerPrefs as AES-encrypted JSON. The
 * save and load pair must use the same key, and loading only overwrites fields on an object the
 * caller supplies.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace DevelopeCommon
{
    public static class DevCommon
    {
        // 하위 전체(비활성 포함)에서 이름이 같은 첫 Transform
        public static Transform FindHierachyTmByNameEquals(Transform parent, string name)
        {
            return findFirst(parent, child_name => child_name == name);
        }

        public static Transform FindHierachyTmByNameContains(Transform parent, string name_part)
        {
            return findFirst(parent, child_name => child_name.Contains(name_part));
        }

        // 깊이 우선으로 이름이 맞는 첫 하위 Transform
        static Transform findFirst(Transform parent, Func<string, bool> is_match)
        {
            // Preorder search: a child is tested before its own subtree, and that whole subtree is
            // searched before the next sibling. A grandchild under child 0 therefore wins over
            // child 1, and parent itself never matches.
            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (is_match(child.name))
                {
                    return child;
                }
                Transform found = findFirst(child, is_match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject GetChild(Transform parent, string path)
        {
            // Find takes a slash-separated path relative to parent, such as "a/b", and a missing
            // path gives null.
            Transform tm = parent.Find(path);
            return tm != null ? tm.gameObject : null;
        }

        // 템플릿을 복제해 이름, 부모, 위치를 정하고 활성화한다
        public static Transform InstantiateFromMemory(Transform original, string name, Vector3 position, Quaternion rotation, Transform parent)
        {
            // Position and rotation are local to parent. Activating last means the clone's enable
            // callbacks already see its final name and placement.
            Transform tm = UnityEngine.Object.Instantiate(original, parent);
            tm.gameObject.name = name;
            tm.localPosition = position;
            tm.localRotation = rotation;
            tm.gameObject.SetActive(true);
            return tm;
        }

        public static void ChangeNguiButtonSprite(UIButton btn, string sprite_name)
        {
            UISprite sprite = btn.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = sprite_name;
            }
            // All four state sprites are set, so every button state shows the new image.
            btn.normalSprite = sprite_name;
            btn.hoverSprite = sprite_name;
            btn.pressedSprite = sprite_name;
            btn.disabledSprite = sprite_name;
        }

        // tm 자신의 트윈을 처음부터 재생 (is_forward = false 면 역재생)
        public static void TweenPlay(Transform tm, bool is_forward)
        {
            // Includes inactive children in the search but acts only on tweens attached to tm
            // itself, leaving child tweens untouched.
            foreach (UITweener tween in tm.GetComponentsInChildren<UITweener>(true))
            {
                if (tween.transform != tm)
                {
                    continue;
                }
                tween.enabled = true;
                tween.ResetToBeginning();
                if (is_forward)
                {
                    tween.PlayForward();
                }
                else
                {
                    tween.PlayReverse();
                }
            }
        }

        public static void TweenStop(Transform tm)
        {
            foreach (UITweener tween in tm.GetComponentsInChildren<UITweener>(true))
            {
                if (tween.transform == tm)
                {
                    tween.ResetToBeginning();
                    tween.enabled = false;
                }
            }
        }

        // "btn_use_2" -> 2
        public static int ParseDigit(string str)
        {
            // Joins every digit in the string, not just the first run, so "a1b2" gives 12. No
            // digits, or too many digits for an int, gives 0.
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if (char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }
            int value;
            return int.TryParse(sb.ToString(), out value) ? value : 0;
        }

        public static bool IsMobile()
        {
            return false;
        }

        public static void ChangeAllLayers(GameObject go, int layer)
        {
            go.layer = layer;
            Transform tm = go.transform;
            for (int i = 0; i < tm.childCount; ++i)
            {
                // Recurses through every descendant, including inactive ones.
                ChangeAllLayers(tm.GetChild(i).gameObject, layer);
            }
        }

        public static string RemoveSpace(string str)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (!char.IsWhiteSpace(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static Transform GetBoneTransform(Transform root, BONE_TYPE bone_type)
        {
            switch (bone_type)
            {
                case BONE_TYPE.HEAD:
                    return GetHeadTransform(root);
                case BONE_TYPE.PELVIS:
                    return GetPelvisTransform(root);
            }
            return root;
        }

        public static Transform GetHeadTransform(Transform root)
        {
            // Falls back to root when no bone matches, so the result is never null for a non-null
            // root.
            return FindBone(root, "head") ?? root;
        }

        public static Transform GetPelvisTransform(Transform root)
        {
            return FindBone(root, "pelvis") ?? root;
        }

        // "head" 또는 바이패드 이름 "Bip001 Head"
        static Transform FindBone(Transform parent, string bone)
        {
            // Matches a lowercased name that equals the bone or ends with a space plus the bone.
            // "Bip001 Head" matches "head", but "HeadTop" does not. The bone argument must
            // therefore be lowercase.
            return findFirst(parent, child_name => child_name.ToLowerInvariant() == bone || child_name.ToLowerInvariant().EndsWith(" " + bone));
        }

        // 공개 필드를 JSON 으로 만들어 AES(32자 키, IV 앞에 붙임, Base64)로 암호화해 PlayerPrefs 에 저장
        public static void SaveEncryptedPrefs(string pref_name, object obj, string key)
        {
            using (Aes aes = Aes.Create())
            {
                // The key is the raw UTF-8 bytes, so it must encode to 16, 24 or 32 bytes for AES,
                // or setting it throws.
                aes.Key = Encoding.UTF8.GetBytes(key);
                // A fresh IV on every save makes the same object encrypt differently each time.
                // Writing the IV first lets the load read it back.
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(JsonUtility.ToJson(obj));
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    // The CryptoStream must be disposed before ms.ToArray so its final padded
                    // block is flushed into ms.
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(plain, 0, plain.Length);
                    }
                    PlayerPrefs.SetString(pref_name, Convert.ToBase64String(ms.ToArray()));
                }
            }
            // Writes the prefs to storage now instead of waiting for a later save or quit.
            PlayerPrefs.Save();
        }

        // 저장된 값이 없거나 복호화/파싱에 실패하면 false
        public static bool LoadEncryptedPrefs(string pref_name, object obj, string key)
        {
            if (false == PlayerPrefs.HasKey(pref_name))
            {
                return false;
            }
            try
            {
                byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(pref_name));
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Encoding.UTF8.GetBytes(key);
                    // The IV is one block long, 16 bytes for AES, taken from the start of the
                    // decoded data.
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Array.Copy(data, iv, iv.Length);
                    aes.IV = iv;
                    // Decrypts everything after the IV. Bad Base64 or a padding error from a wrong
                    // key throws, and the catch turns that into false.
                    byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    // FromJsonOverwrite sets only the fields present in the JSON, so other fields
                    // keep their current values.
                    JsonUtility.FromJsonOverwrite(Encoding.UTF8.GetString(plain), obj);
                }
                return true;
            }
            catch (Exception e)
            {
                // Failures are logged as warnings, and the caller sees only the false result.
                Debug.LogWarning(string.Format("load {0} failed : {1}", pref_name, e.Message));
                return false;
            }
        }
    }
}
