-- The content database's data: statuses, the site, its content fields, a CMS user and the content.

INSERT INTO STATUS_TYPE (STATUS_TYPE_ID, SITE_ID, STATUS_TYPE_NAME, WEIGHT, DESCRIPTION) VALUES (157, 42, 'Published', 100, 'Published');

INSERT INTO site (site_id, live_url, live_url_rel, stage_url, stage_url_rel, upload_url, upload_url_rel, upload_dir)
VALUES (42, 'http://127.0.0.1/', '/', 'http://127.0.0.1/', '/', 'http://127.0.0.1/upload/', '/upload/', 'upload/');

INSERT INTO content_attribute (attribute_id, content_id, site_id, attribute_name) VALUES
(1803, 431, 42, 'Title'),
(1805, 431, 42, 'AuthUser'),
(1806, 431, 42, 'GuestUser'),
(1808, 431, 42, 'OrderBy'),
(1810, 431, 42, 'IsActiv'),
(1811, 431, 42, 'RelationPosition'),
(1836, 431, 42, 'RelationMasterPage'),
(1804, 432, 42, 'Title'),
(1823, 432, 42, 'RelationMasterPage'),
(1841, 432, 42, 'PageName'),
(1807, 433, 42, 'Title'),
(1813, 434, 42, 'Title'),
(1814, 434, 42, 'RelationPage'),
(1815, 434, 42, 'OrderBy'),
(1816, 435, 42, 'FirstName'),
(1817, 435, 42, 'MiddleName'),
(1818, 435, 42, 'LastName'),
(1819, 435, 42, 'Email'),
(1820, 435, 42, 'Login'),
(1847, 435, 42, 'Phone'),
(1849, 435, 42, 'Region'),
(1850, 435, 42, 'Form'),
(1851, 435, 42, 'Company'),
(1852, 435, 42, 'INN'),
(1853, 435, 42, 'City'),
(1854, 435, 42, 'Street'),
(1855, 435, 42, 'House'),
(1856, 435, 42, 'DopInfo'),
(1857, 435, 42, 'RegDate'),
(1858, 435, 42, 'Comment'),
(1859, 435, 42, 'Adress'),
(1860, 435, 42, 'IsEmailConfirmed'),
(1861, 435, 42, 'IsSubscriber'),
(1862, 435, 42, 'FullProfile'),
(1863, 435, 42, 'FormReferense'),
(1864, 435, 42, 'UserId'),
(1865, 435, 42, 'File'),
(1866, 435, 42, 'Index'),
(1822, 436, 42, 'Title'),
(1827, 439, 42, 'Title'),
(1829, 440, 42, 'Title'),
(1830, 440, 42, 'AuthUser'),
(1831, 440, 42, 'GuestUser'),
(1832, 440, 42, 'OrderBy'),
(1833, 440, 42, 'IsActiv'),
(1834, 440, 42, 'RelationPage'),
(1837, 440, 42, 'RelationPosition'),
(1840, 440, 42, 'RelationControls'),
(1838, 441, 42, 'Title'),
(1839, 442, 42, 'Title'),
(1868, 443, 42, 'Title'),
(1869, 443, 42, 'Phone'),
(1870, 443, 42, 'Email'),
(1871, 443, 42, 'URL'),
(1872, 443, 42, 'RelationAgencyCity'),
(1844, 444, 42, 'Title'),
(1845, 444, 42, 'Parent'),
(1846, 445, 42, 'Title'),
(1867, 446, 42, 'AgencyCity'),
(1873, 447, 42, 'Title'),
(1874, 447, 42, 'ParentId'),
(1875, 447, 42, 'Text'),
(1876, 447, 42, 'IsContainer'),
(1877, 447, 42, 'SortOrder');

-- Content items: each row of a CONTENT table has its content_item.
INSERT INTO content_item (content_item_id, content_id) VALUES
(1, 436), (2, 436), (3, 436),
(10, 432);

-- Layouts (Templates) and pages
INSERT INTO CONTENT_436 (CONTENT_ITEM_ID, [Title]) VALUES (1, 'Site1.Master'), (2, 'Site2.Master'), (3, 'Site3.Master');
INSERT INTO CONTENT_432 (CONTENT_ITEM_ID, [Title], [RelationMasterPage], [PageName]) VALUES
(10, 'Default.aspx', 1, 'Главная');
