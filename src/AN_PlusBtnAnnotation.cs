/// <summary>
/// Three plus button annotation styles: none, bubble and inline.
/// </summary>
public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE
}
