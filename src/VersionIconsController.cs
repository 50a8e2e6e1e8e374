/*
 * Shows a pull-down icon panel that starts above the top edge of the screen. onPullDownMenuClicked
 * slides the panel down or back up, using a coroutine that interpolates its position. The paid
 * version drops only to the halfway stop.
 */
using UnityEngine;
using System.Collections;

public class VersionIconsController : MonoBehaviour {

    private float _changeInAnimPosition;
    private bool _isDown;

    private Animator _animator;

    private Vector3 _startPosition;
    private Vector3 _halfPosition;
    private Vector3 _fullPosition;

    private float ANIM_DURATION = 0.1f;

    
    void Start () {
        // Position on screen
        Vector3 viewportPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.02f, 1.25f, 0));
        gameObject.transform.position = new Vector3(viewportPosition.x, viewportPosition.y, 0);
        GetComponent<RectTransform>();

        // Save positions
        _startPosition = transform.position;
        // The halfway stop is 2.7 world units below the start, and the full stop is 5.3 units
        // below.
        _halfPosition = new Vector3(_startPosition.x, _startPosition.y - 2.7f, 0);
        _fullPosition = new Vector3(_startPosition.x, _startPosition.y - 5.3f, 0);

        _animator = GetComponent<Animator>();
	}

    public void onPullDownMenuClicked()
    {
        if(!_isDown)
        {
             if(GameConstants.IS_PAID_VERSION)
            {
                StartCoroutine(animatePullDown(_startPosition, _halfPosition));
            }
            else
            {
                StartCoroutine(animatePullDown(_startPosition, _fullPosition));
            }

            _isDown =true;
        }
        else
        {
            // Closing starts from the current position, so the panel slides back from wherever it
            // is.
            StartCoroutine(animatePullDown(transform.position,_startPosition));
            _isDown = false;
        }
    }

    IEnumerator animatePullDown(Vector3 startPosition, Vector3 endPosition)
    {
        float elapsedTime = 0;
        while (elapsedTime < ANIM_DURATION)
        {
            // Example: at about 60 frames per second, the 0.1-second slide takes roughly six
            // frames.
            transform.position = Vector3.Lerp(startPosition, endPosition, (elapsedTime / ANIM_DURATION));
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        // The last frame's fraction is below 1, so the panel is snapped to the exact end position.
        transform.position = endPosition;
    }

    public void openTableTopLink()
    {
        Application.OpenURL("http://www.game-site.example");
    }
}
