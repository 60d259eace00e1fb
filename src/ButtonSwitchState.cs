/*
 * One selectable state of a switch button. MakeActive and MakeInactive recolour every cached
 * Image, show or hide the content objects, and play the "Active" or "Inactive" animation when one
 * is assigned. Particles play only on activation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSwitchState : MonoBehaviour
{
    [SerializeField] private Color _inactiveColor;
    [SerializeField] private Color _activeColor;

    [SerializeField] private Image[] _image;

    [SerializeField] private System.Collections.Generic.List<GameObject> _content;

    [SerializeField] private ParticleSystem _activeParticles;
    
    [SerializeField] private Animation _animation;

    private void OnValidate()
    {
        // Filled in the editor from every Image under this object, nested ones included.
        _image = GetComponentsInChildren<Image>();
    }

    public void MakeActive()
    {
        foreach (Image image in _image)
        {
            image.color = _activeColor;
        }

        foreach (var content in _content)
        {
            content.SetActive(true);
        }

        // Particles and animation are optional, and a null reference skips them.
        if (_activeParticles != null)
        {
            _activeParticles.Play();
        }

        if (_animation != null)
        {
            _animation.Play("Active", PlayMode.StopAll);
        }
    }

    public void MakeInactive()
    {
        foreach (Image image in _image)
        {
            image.color = _inactiveColor;
        }

        foreach (var content in _content)
        {
            content.SetActive(false);
        }
        
        if (_animation != null)
        {
            _animation.Play("Inactive", PlayMode.StopAll);
        }
    }
}
