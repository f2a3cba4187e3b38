/*
 * Builds an avatar's visible model from seven parts. CharacterParts keeps, per part index, the
 * spawned clone and the material assigned to it; Init must run before any setter, because the
 * arrays are created there. Each setter replaces one part's clone under a root transform and gives
 * it a private copy of its material; SetMaterialColors then tints every part by faction,
 * SetTempMaterial puts one material on all parts for a while, and RevertMaterial restores each
 * part's remembered material.
 */
using UnityEngine;

public static class PlayerMaterialManager
{
    /// <summary>
    /// The seven parts of an avatar's model, each a clone of the part's model with its own material.
    /// </summary>
    [System.Serializable]
    public class CharacterParts
    {
        /// <summary>
        /// Indexes into both arrays, each below 7, their length.
        /// </summary>
        private const int BODY = 0, BACKPACK = 1, LEGS = 2, HELMET = 3, KNEEPADS = 4, SHOULDERPADS = 5, GLOVES = 6;

        private GameObject[] m_parts;
        private Material[] m_materials;

        public void Init()
        {
            m_parts = new GameObject[7];
            m_materials = new Material[7];
        }

        public void SetBody(GameObject model, Material material, Transform root) { SetPart(BODY, model, material, root); }
        public void SetBackPack(GameObject model, Material material, Transform root) { SetPart(BACKPACK, model, material, root); }
        public void SetLegs(GameObject model, Material material, Transform root) { SetPart(LEGS, model, material, root); }
        public void SetHelmet(GameObject model, Material material, Transform root) { SetPart(HELMET, model, material, root); }
        public void SetKneePads(GameObject model, Material material, Transform root) { SetPart(KNEEPADS, model, material, root); }
        public void SetShoulderPads(GameObject model, Material material, Transform root) { SetPart(SHOULDERPADS, model, material, root); }
        public void SetGloves(GameObject model, Material material, Transform root) { SetPart(GLOVES, model, material, root); }

        /// <summary>
        /// Replaces the part with a clone of model under root; a missing model leaves the part empty.
        /// </summary>
        private void SetPart(int part, GameObject model, Material material, Transform root)
        {
            // The old clone is destroyed first, so setting a part again leaves only one model
            // under root.
            if (m_parts[part] != null)
            {
                Object.Destroy(m_parts[part]);
            }
            m_parts[part] = model != null ? Object.Instantiate(model, root) : null;
            // Stored even when model is null, so RevertMaterial can reapply it.
            m_materials[part] = material;
            SetMaterial(part, material);
        }

        private void SetMaterial(int part, Material material)
        {
            // A part with no clone or no Renderer is skipped, as is a null material, so that part
            // keeps the material its clone came with.
            Renderer renderer = m_parts[part] != null ? m_parts[part].GetComponent<Renderer>() : null;
            if (renderer != null && material != null)
            {
                // Each part gets its own copy, so tinting one leaves the shared asset as it is.
                renderer.material = new Material(material);
            }
        }

        /// <summary>
        /// Tints the per-part copies, e.g. SYNDICATE gives (1, 0.25, 0.2); a later SetPart or
        /// RevertMaterial makes fresh copies and drops the tint.
        /// </summary>
        public void SetMaterialColors(AvatarSettings settings)
        {
            Color color = FactionColor(settings.faction);
            foreach (GameObject part in m_parts)
            {
                Renderer renderer = part != null ? part.GetComponent<Renderer>() : null;
                if (renderer != null && renderer.material != null)
                {
                    renderer.material.color = color;
                }
            }
        }

        public void SetTempMaterial(Material material)
        {
            // The temporary material is never stored in m_materials, which is how RevertMaterial
            // returns each part to its own.
            for (int i = 0; i < m_parts.Length; i++)
            {
                SetMaterial(i, material);
            }
        }

        public void RevertMaterial()
        {
            for (int i = 0; i < m_parts.Length; i++)
            {
                SetMaterial(i, m_materials[i]);
            }
        }

        /// <summary>
        /// NOMADS and any undefined value take the default (0.9, 0.75, 0.2).
        /// </summary>
        private static Color FactionColor(AvatarFaction faction)
        {
            switch (faction)
            {
                case AvatarFaction.FEDERATION: return new Color(0.2f, 0.4f, 1f);
                case AvatarFaction.SYNDICATE: return new Color(1f, 0.25f, 0.2f);
                default: return new Color(0.9f, 0.75f, 0.2f);
            }
        }
    }
}
